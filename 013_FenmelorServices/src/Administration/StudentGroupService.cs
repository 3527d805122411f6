/*
 * Student groups are listed, fetched by name and created through a shared, lazily created
 * instance. Each of its methods forwards unchanged to an injected DAO.
 */
using Fenmelor.Model.Administration;
using System.Collections.Generic;

namespace Fenmelor.Services.Administration
{
    public sealed class StudentGroupService : IStudentGroupService
    {
        public static StudentGroupService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new StudentGroupService();
                }
                return _instance;
            }
        }

        private static StudentGroupService _instance;

        private IStudentGroupDao _studentGroupDao;

        /// <summary>
        /// Write-only injection point that must be set before any query, because the methods call
        /// through the field without a null check. Setting it again swaps the DAO for every user of
        /// Instance.
        /// </summary>
        public IStudentGroupDao StudentGroupDao
        {
            set { _studentGroupDao = value; }
        }

        public IEnumerable<IStudentGroup> GetAllStudentGroups()
        {
            return _studentGroupDao.GetAll();
        }

        public IStudentGroup GetStudentGroupByName(string name)
        {
            return _studentGroupDao.GetByName(name);
        }

        public IStudentGroup CreateStudentGroup(IStudentGroup studentGroup)
        {
            return _studentGroupDao.Create(studentGroup);
        }
    }
}
