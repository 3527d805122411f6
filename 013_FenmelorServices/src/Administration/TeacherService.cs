/*
 * Teachers are listed, fetched by name and created by forwarding to an injected DAO. The DAO is
 * held by a shared instance that is built on the first access to Instance.
 */
using Fenmelor.Model.Administration;
using System.Collections.Generic;

namespace Fenmelor.Services.Administration
{
    public sealed class TeacherService : ITeacherService
    {
        public static TeacherService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new TeacherService();
                }
                return _instance;
            }
        }

        private static TeacherService _instance;

        private ITeacherDao _teacherDao;

        public ITeacherDao TeacherDao
        {
            // Write-only, and assigning it replaces the DAO for every caller of Instance, since
            // they all share the one instance.
            set { _teacherDao = value; }
        }

        public IEnumerable<ITeacher> GetAllTeachers()
        {
            return _teacherDao.GetAll();
        }

        public ITeacher GetTeacherByName(string name)
        {
            return _teacherDao.GetByName(name);
        }

        public ITeacher CreateTeacher(ITeacher teacher)
        {
            return _teacherDao.Create(teacher);
        }
    }
}
