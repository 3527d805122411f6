/*
 * Student reads forward to an injected DAO on a shared, lazily created instance. The conflict
 * check also asks LessonService for the student's lessons.
 */
using Fenmelor.Model.Administration;
using Fenmelor.Services.Timetabling;
using System.Collections.Generic;
using System.Linq;

namespace Fenmelor.Services.Administration
{
    public sealed class StudentService : IStudentService
    {
        private static StudentService _instance;
        private IStudentDao _studentDao;
        public IStudentDao StudentDao { set { _studentDao = value; } }

        public static StudentService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new StudentService();
                }
                return _instance;
            }
        }

        public IStudent GetStudent(string name)
        {
            return _studentDao.GetByName(name);
        }

        public IEnumerable<IStudent> GetAllStudents()
        {
            return _studentDao.GetAll();
        }

        /// <summary>
        /// Counts the supplied lessons that are the very same objects as the student's lessons; the
        /// object casts force a reference comparison even if Lesson overloads ==. More than one
        /// match returns true. For example, with student lessons A and B, the input A, B, C gives
        /// two matches and true, while A, C gives one match and false.
        /// </summary>
        public bool HasConflictsInLessonAssignment(IStudent student, IEnumerable<Lesson> lessons)
        {
            IEnumerable<Lesson> lessonsOfStudent = LessonService.Instance.GetLessonsByStudent(student);
            if (lessons.Where(l => lessonsOfStudent.Any(x => (object)x == (object)l)).Count() > 1) return true;
            else return false;
        }
    }
}
