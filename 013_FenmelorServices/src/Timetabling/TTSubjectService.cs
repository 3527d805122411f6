/*
 * Serves timetabling subjects and subject groups by passing reads, creation and deletion to two
 * data-access objects. Each create or delete also posts an entity notification through the shared
 * notification center. Both DAOs come in through write-only properties and must be set before
 * other members are called, since every method reads them without a null check. Callers share one
 * instance through Instance.
 */
using System.Collections.Generic;
using System.Linq;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Notification;

namespace Fenmelor.Services.Timetabling
{
    public sealed class TTSubjectService : ITTSubjectService
    {
        private ITTSubjectDao _subjectDao;
        private ITTSubjectGroupDao _subjectGroupDao;
        private static TTSubjectService _instance;

        public ITTSubjectDao SubjectDao { set { _subjectDao = value; } }
        public ITTSubjectGroupDao SubjectGroupDao { set { _subjectGroupDao = value; } }

        public static TTSubjectService Instance
        {
            // The instance is created on first access and reused after that, so DAOs assigned on
            // it stay in place for every caller.
            get { return _instance ?? (_instance = new TTSubjectService()); }
        }

        public ITTSubject GetSubjectByName(string name)
        {
            return _subjectDao.GetByName(name);
        }

        public IReadOnlyList<ITTSubject> GetAllSubjects()
        {
            return _subjectDao.GetAll();
        }

        /// <summary>
        /// Returns all subjects that are in the given department, depending on the given relation
        /// </summary>
        /// <param name="department">The department</param>
        /// <param name="relation">What relation the returns should be in to the department</param>
        /// <returns>Subjects in a certain relation to the given department</returns>
        public IEnumerable<ITTSubject> GetSubjectsByDepartment(ITTDepartment department, DepartmentRelation relation)
        {
            // A null department ignores relation and returns every subject.
            if (department == null)
            {
                return GetAllSubjects();
            }

            IReadOnlyList<ITTSubject> allSubs = _subjectDao.GetAll();
            // A subject that passes Contains has at least one department, so it can never also
            // fall into the departmentless set, and the concatenation below holds no duplicates.
            IEnumerable<ITTSubject> usersInDepartment = allSubs.Where(t => t.Departments != null).Where(t => t.Departments.Contains(department));
            // Null and empty Departments both count as departmentless.
            IEnumerable<ITTSubject> usersWithoutDepartment = allSubs.Where(t => (t.Departments == null || t.Departments.Count() == 0));

            if (relation.Equals(DepartmentRelation.DeparmentOnly))
                return usersInDepartment.ToList();
            if (relation.Equals(DepartmentRelation.IncludeDepartmentless))
                return usersInDepartment.Concat(usersWithoutDepartment).ToList();
            // Any other relation value yields an empty sequence rather than an error.
            return Enumerable.Empty<ITTSubject>();
        }

        public void DeleteSubject(ITTSubject subject)
        {
            // The DAO deletion runs first; if it throws, no Deleted notification is posted.
            _subjectDao.Delete(subject);
            NotificationCenter.Instance.EntityNotifications.Post(
                subject,
                CausingAction.Deleted, this);
        }

        public ITTSubjectGroup GetSubjectGroupByName(string name)
        {
            return _subjectGroupDao.GetByName(name);
        }

        public IReadOnlyList<ITTSubjectGroup> GetAllSubjectGroups()
        {
            return _subjectGroupDao.GetAll();
        }

        public IEnumerable<ITTSubjectGroup> GetSubjectGroupsBySubject(ITTSubject subject)
        {
            // Scans every group and keeps those listing the subject; ToList runs the filter now
            // rather than on later enumeration.
            return _subjectGroupDao.GetAll().Where(sg => sg.Subjects.Contains(subject)).ToList();
        }
        public IEnumerable<ITTSubjectGroup> GetMutualSubjectGroups(ITTSubject first, ITTSubject second)
        {
            // Keeps only groups listing both subjects; passing the same subject twice gives the
            // same groups as GetSubjectGroupsBySubject.
            return GetAllSubjectGroups().Where(sg => sg.Subjects.Contains(first)).Where(sg => sg.Subjects.Contains(second)).ToList();
        }

        public void DeleteSubjectGroup(ITTSubjectGroup subjectGroup)
        {
            _subjectGroupDao.Delete(subjectGroup);
            NotificationCenter.Instance.EntityNotifications.Post(
                subjectGroup,
                CausingAction.Deleted, this);
        }

        public ITTSubject CreateSubject(ITTSubject subject)
        {
            var sub = _subjectDao.Create(subject);
            // Posts the object returned by the DAO, not the argument, so listeners receive what
            // the DAO produced.
            NotificationCenter.Instance.EntityNotifications.Post(sub, CausingAction.New, this);
            return sub;
        }
    }
}
