/*
 * Gives singleton access to department lookups, deletion and the active-department setting, each
 * delegated to an injected department DAO. Deleting and activating change the DAO first and then
 * post an entity notification with this service as sender, so listeners can re-read the active
 * department when they receive it.
 */
using System.Collections.Generic;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Notification;

namespace Fenmelor.Services.Timetabling
{
    public sealed class TTDepartmentService : ITTDepartmentService
    {
	    private static TTDepartmentService _instance;
	    private ITTDepartmentDao _departmentDao;

	    /// <summary>
	    /// Assign this before use, because every method calls through _departmentDao.
	    /// </summary>
	    public ITTDepartmentDao DepartmentDao
	    {
		    set { _departmentDao = value; }
	    }

	    public static TTDepartmentService Instance
	    {
		    get
		    {
			    if (_instance == null)
			    {
				    _instance = new TTDepartmentService();
			    }
			    return _instance;
		    }
	    }

	    public ITTDepartment GetDepartment(string name)
	    {
		    return _departmentDao.GetByName(name);
	    }

		public IReadOnlyList<ITTDepartment> GetAllDepartments()
		{
			return _departmentDao.GetAll();
		}

		public void DeleteDepartment(ITTDepartment aDepartment)
		{
			_departmentDao.Delete(aDepartment);
			NotificationCenter.Instance.EntityNotifications.Post(aDepartment, CausingAction.Deleted, this);
		}

	    public ITTDepartment GetActiveDepartment()
	    {
		    return _departmentDao.GetActiveDepartment();
	    }

	    /// <summary>
	    /// Activated is posted only after SetActiveDepartment returns, so GetActiveDepartment
	    /// already reflects the change when listeners run.
	    /// </summary>
	    public void ActivateDepartment(ITTDepartment department)
	    {
		    _departmentDao.SetActiveDepartment(department);
		    NotificationCenter.Instance.EntityNotifications.Post(department, CausingAction.Activated, this);
	    }
	}
}
