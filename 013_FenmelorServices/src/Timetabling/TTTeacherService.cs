/*
 * Serves timetabling teachers: lookups, department filtering, qualification matching, time-request
 * bundling, creation and deletion. Each of these is passed to one of three data-access objects,
 * which are set through write-only properties and must be assigned before use. Creation and
 * deletion post an entity notification through the shared notification center after the DAO call
 * returns. Department filtering follows the same rules as the subject service. Qualification
 * matching asks the qualification DAO about each teacher in turn.
 */
using System.Collections.Generic;
using System.Linq;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Notification;

namespace Fenmelor.Services.Timetabling
{
    public sealed class TTTeacherService : ITTTeacherService
    {
        private ITTTeacherDao _teacherDao;
        private ITTTeacherQualificationDao _teacherQualificationDao;
        private ITTTimeRequestDao _timeRequestDao;
        private static TTTeacherService _instance;

        public ITTTeacherDao TeacherDao { set { _teacherDao = value; } }
        public ITTTeacherQualificationDao TeacherQualificationDao { set { _teacherQualificationDao = value; } }
        public ITTTimeRequestDao TimeRequestDao { set { _timeRequestDao = value; } }

        public static TTTeacherService Instance
        {
            // The instance is created on first access and reused after that, so all three DAOs
            // must be set on this one object.
            get { return _instance ?? (_instance = new TTTeacherService()); }
        }

        public ITTTeacher GetTeacherByName(string name)
        {
            return _teacherDao.GetByName(name);
        }

        public IReadOnlyList<ITTTeacher> GetAllTeachers()
        {
            return _teacherDao.GetAll();
        }

        /// <summary>
        /// Returns all users that are in the given department, depending on the given relation
        /// </summary>
        /// <param name="department">The department</param>
        /// <param name="relation">What relation the returns should be in to the department</param>
        /// <returns>Users in a certain relation to the given department</returns>
        public IEnumerable<ITTTeacher> GetTeachersByDepartment(ITTDepartment department, DepartmentRelation relation)
        {
            // A null department ignores relation and returns every teacher.
            if (department == null)
            {
                return GetAllTeachers();
            }

            IReadOnlyList<ITTTeacher> allTeach = _teacherDao.GetAll();
            // A teacher that matches here has a non-empty department collection, so it cannot also
            // appear in the departmentless set, and the concatenation holds no duplicates.
            IEnumerable<ITTTeacher> usersInDepartment = allTeach.Where(t => t.Departments != null).Where(t => t.Departments.Contains(department));
            // Null and empty Departments both count as departmentless.
            IEnumerable<ITTTeacher> usersWithoutDepartment = allTeach.Where(t => (t.Departments == null || t.Departments.Count() == 0));

            if (relation.Equals(DepartmentRelation.DeparmentOnly))
                return usersInDepartment.ToList();
            if (relation.Equals(DepartmentRelation.IncludeDepartmentless))
                return usersInDepartment.Concat(usersWithoutDepartment).ToList();
            // Any other relation value returns an empty sequence rather than throwing.
            return Enumerable.Empty<ITTTeacher>();
        }

        public IEnumerable<ITTTeacher> GetTeachersQualifiedForSubject(ITTSubject subject)
        {
            // Forwards an empty level sequence; QualifiesForLevels decides how an empty sequence
            // is judged.
            return GetTeachersQualifiedForSubject(subject, Enumerable.Empty<int>());
        }

        public IEnumerable<ITTTeacher> GetTeachersQualifiedForSubject(ITTSubject subject, IEnumerable<int> levels)
        {
            // Loads every teacher and then makes one qualification DAO call per teacher. A teacher
            // is kept when a single qualification satisfies both the subject and the levels, so a
            // teacher holding one qualification for the subject and another for the levels is left
            // out. ToList runs all these DAO calls before returning.
            return _teacherDao.GetAll().Where(t =>
                                              _teacherQualificationDao.GetQualificationsForTeacher(t)
                                                                      .Where(
                                                                          q => q.QualifiesForSubject(subject)).Where(
                                                                              q =>
                                                                              q.QualifiesForLevels(levels))
                                                                      .Any())
                              .ToList();
        }

        public IEnumerable<ITTTeacherQualification> GetTeacherQualifications(ITTTeacher teacher)
        {
            // Returns the DAO result directly, without filtering by subject or level.
            return _teacherQualificationDao.GetQualificationsForTeacher(teacher);
        }

        public TTTimeRequests GetTeacherTimeRequests(ITTTeacher teacher)
        {
            // Makes two separate DAO calls, one for slot requests and one for week requests, and
            // bundles the results without filtering or merging them.
            return new TTTimeRequests(){SlotTimeRequests = _timeRequestDao.GetSlotTimeRequestsByTeacher(teacher), WeekTimeRequests = _timeRequestDao.GetWeekTimeRequestsByTeacher(teacher)};
        }

        public TTUnspecificTimeRequests GetUnspecificTeacherTimeRequests(ITTTeacher teacher)
        {
            // Bundles unspecific slot requests and time-of-day requests from two DAO calls in the
            // same way.
            return new TTUnspecificTimeRequests()
            {
                UnspecificSlotTimeRequests = _timeRequestDao.GetUnspecificSlotTimeRequestsByTeacher(teacher),
                UnspecificTimeOfDayRequests = _timeRequestDao.GetUnspecificTimeOfDayRequestsByTeacher(teacher),

            };
        }

        public void DeleteTeacher(ITTTeacher teacher)
        {
            // The DAO deletion runs first; if it throws, no Deleted notification is posted.
            _teacherDao.Delete(teacher);
            NotificationCenter.Instance.EntityNotifications.Post(
                teacher,
                CausingAction.Deleted, this);
        }

        public ITTTeacher CreateTeacher(ITTTeacher teacher)
        {
            var t = _teacherDao.Create(teacher);
            // Posts the object returned by the DAO, not the argument, so listeners receive what
            // the DAO produced.
            NotificationCenter.Instance.EntityNotifications.Post(t, CausingAction.New, this);
            return t;
        }
    }
}
