/*
 * Subjects are listed, looked up by name and created through a shared, lazily created instance
 * that forwards each call unchanged to an injected DAO.
 */
using Fenmelor.Model.Administration;
using System.Collections.Generic;

namespace Fenmelor.Services.Administration
{
    public sealed class SubjectService : ISubjectService
    {
        public static SubjectService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SubjectService();
                }
                return _instance;
            }
        }

        private static SubjectService _instance;

        private ISubjectDao _subjectDao;

        /// <summary>
        /// Must be assigned before any method runs, because the methods use the field without
        /// checking it for null.
        /// </summary>
        public ISubjectDao SubjectDao
        {
            set { _subjectDao = value; }
        }

        public IEnumerable<ISubject> GetAllSubjects()
        {
            return _subjectDao.GetAll();
        }

        public ISubject GetSubjectByName(string name)
        {
            return _subjectDao.GetByName(name);
        }

        public ISubject CreateSubject(ISubject subject)
        {
            return _subjectDao.Create(subject);
        }
    }
}
