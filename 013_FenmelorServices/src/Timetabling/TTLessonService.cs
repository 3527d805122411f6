/*
 * Serves timetable lessons and scheduling units through two DAOs, and posts an entity notification
 * after the creates, updates and deletes made through its public methods. Its main job is turning
 * an admin lesson into timetable lessons. CreateLessonsForAdminLesson finds or creates the
 * matching timetable classes, subject, student group and teacher by name. It then walks each
 * teacher assignment's overlapping horizons in start order and creates one weekly and/or one
 * yearly lesson per horizon, each with its own new scheduling unit. Every dependency comes in
 * through a setter and must be set on the lazily created shared instance before any call.
 */
namespace Fenmelor.Services.Timetabling
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Fenmelor.Services.Administration;
    using Fenmelor.Model.Administration;
    using Fenmelor.Model.Timetabling;
    using Fenmelor.Notification;
    using Fenmelor.FrameworkExtensions.Time;
    using Fenmelor.FrameworkExtensions.Collections.Generic;

    public sealed class TTLessonService : ITTLessonService
    {
        /// <summary>
        /// Stays null until Instance is first read.
        /// </summary>
        private static TTLessonService _instance;

        // D.A.O.
        private ITTLessonDao _ttLessonDao;
        private ITTSchedulingUnitDao _ttSchedulingUnitDao;

        // Dependencies on other services.
        private ILessonService _lessonService;
        private ITTClassService _ttClassService;
        private ITTTeacherService _ttTeacherService;
        private ITTSubjectService _ttSubjectService;
        private ITTStudentService _ttStudentService;
        private ITTHorizonService _ttHorizonService;

        // Dependency setters.
        public ITTLessonDao TTLessonDao { set { _ttLessonDao = value; } }
        public ITTSchedulingUnitDao TTSchedulingUnitDao { set { _ttSchedulingUnitDao = value; } }
        public ILessonService LessonService { set { _lessonService = value; } }
        public ITTClassService TTClassService { set { _ttClassService = value; } }
        public ITTTeacherService TTTeacherService { set { _ttTeacherService = value; } }
        public ITTSubjectService TTSubjectService { set { _ttSubjectService = value; } }
        public ITTStudentService TTStudentService { set { _ttStudentService = value; } }
        public ITTHorizonService TTHorizonService { set { _ttHorizonService = value; } }

        public static TTLessonService Instance
        {
            get
            {
                // A new instance has no DAO or service set, so the setters must run before any
                // other member is used.
                if (_instance == null)
                    _instance = new TTLessonService();
                return _instance;
            }
        }

        public ITTLesson GetLessonById(int id)
        {
            return _ttLessonDao.GetById(id);
        }

        public ITTLesson GetLessonByIdAndHorizon(int id, ITTHorizon horizon)
        {
            return _ttLessonDao.GetByIdAndHorizon(id, horizon);
        }

        public IEnumerable<ITTLesson> GetAllLessons()
        {
            return _ttLessonDao.GetAll();
        }

        public IEnumerable<ITTLesson> GetAllLessons(ITTHorizon horizon)
        {
            return _ttLessonDao.GetAllByHorizon(horizon);
        }

        /// <summary>
        /// Same DAO call as GetAllLessons(horizon); both return identical results.
        /// </summary>
        public IEnumerable<ITTLesson> GetLessonsByHorizon(ITTHorizon horizon)
        {
            return _ttLessonDao.GetAllByHorizon(horizon);
        }

        public IEnumerable<ITTLesson> GetLessonsByTeacher(ITTTeacher teacher)
        {
            return _ttLessonDao.GetByTeacher(teacher);
        }

        public IEnumerable<ITTLesson> GetLessonsByTeacherAndHorizon(ITTTeacher teacher, ITTHorizon horizon)
        {
            // The filter runs in memory over the horizon's lessons, compares teachers with Equals,
            // and skips lessons with no teacher; ToList fixes the result when the call is made.
            return _ttLessonDao.GetAllByHorizon(horizon).Where(ls => ls.Teacher != null && ls.Teacher.Equals(teacher)).ToList();
        }

        public IEnumerable<ITTLesson> GetLessonsByClass(ITTClass aClass)
        {
            // Searches lessons of every horizon, unlike GetLessonsByClassAndHorizon, and calls
            // Contains directly, so every lesson needs a non-null Classes set.
            return _ttLessonDao.GetAll().Where((ls) => ls.Classes.Contains(aClass)).ToList();
        }

        public IEnumerable<ITTLesson> GetLessonsByAdminLessonAndHorizon(Lesson lesson, ITTHorizon horizon)
        {
            // Equals is called on the argument, so lesson must not be null.
            return _ttLessonDao.GetAllByHorizon(horizon).Where((ls) => lesson.Equals(ls.Lesson)).ToList();
        }

        public IEnumerable<ITTLesson> GetLessonsByClassAndHorizon(ITTClass clazz, ITTHorizon horizon)
        {
            return _ttLessonDao.GetAllByHorizon(horizon).Where((ls) => ls.Classes.Contains(clazz)).ToList();
        }

        public ITTLesson CreateLesson(ITTLesson lesson)
        {
            ITTLesson createdLesson = _ttLessonDao.Create(lesson);
            // The notification carries the object returned by the DAO, not the caller's input.
            NotificationCenter.Instance.EntityNotifications.Post(createdLesson, CausingAction.New, this);
            return createdLesson;
        }

        /// <summary>
        /// Builds timetable lessons from the stored admin lesson, not from the caller's copy; only
        /// its Id is read from the argument. Classes, subject, student group and teacher are each
        /// looked up by name and created if missing before any lesson is made. For an assignment
        /// with weekly and yearly periods that overlaps two horizons, four lessons and four
        /// scheduling units are created and returned.
        /// </summary>
        public IEnumerable<ITTLesson> CreateLessonsForAdminLesson(Lesson lesson)
        {
            Lesson adminLesson = this._lessonService.GetLessonById(lesson.Id);
            // Throws ArgumentException before anything is created when the Id is unknown.
            if (adminLesson == null)
                throw new ArgumentException(string.Format("Unknown admin lesson with ID: {0}", lesson.Id));

            // Get teacher assignments and horizons.
            IEnumerable<LessonTeacherAssignment> teacherAssignments = this._lessonService.GetTeacherAssignmentsByLesson(adminLesson);
            // Horizons are fetched once and reused for every assignment.
            IEnumerable<ITTHorizon> horizons = this._ttHorizonService.GetAllHorizons();

            // Set up timetable classes for assigning.
            IEnumerable<ITTClass> timetableClasses = this.GetOrCreateTimetableClasses(adminLesson.Classes);

            // Get timetable subject.
            ITTSubject timetableSubject = this.GetOrCreateTimetableSubject(adminLesson.Subject);

            // If the lesson has an admin student group, get a timetable student group.
            ITTStudentGroup timetableStudentGroup = null;
            // With no admin student group, the timetable lessons get a null StudentGroup.
            if (adminLesson.StudentGroup != null)
                timetableStudentGroup = this.GetOrCreateTimetableStudentGroup(adminLesson.StudentGroup);

            // Go through teacher assignments and create timetable lessons.
            List<ITTLesson> lessons = new List<ITTLesson>();
            foreach (LessonTeacherAssignment assignment in teacherAssignments)
            {
                ITTTeacher currentTimetableTeacher = this.GetOrCreateTimetableTeacher(assignment.Teacher);

                // Scheduling unit Ids are carried between horizons of one assignment and reset to
                // 0 for the next assignment. The first weekly unit is created with Id 0; if the
                // stored unit comes back with Id 42, the next horizon's weekly unit is created
                // with Id 42.
                int currentWSUId = 0;
                int currentYSUId = 0;
                // Sorting by start makes the carried Id follow the horizons in time order.
                foreach (ITTHorizon horizon in horizons.OrderBy(h => h.DateRange.Start))
                {
                    // Horizons the assignment does not touch produce no lesson and leave the
                    // carried Ids unchanged.
                    if (assignment.DateRange.IntersectsWith(horizon.DateRange))
                    {
                        // Restrict narrows this new DateRange to the horizon; it is not applied to
                        // the assignment's own object. The same range object is then given to both
                        // the weekly and the yearly lesson of this horizon.
                        DateRange validDateRange = new DateRange(assignment.DateRange);
                        validDateRange.Restrict(horizon.DateRange);

                        // Create weekly SU.
                        if (assignment.WeeklyPeriods > 0)
                        {
                            // ToHashSet is called separately for each lesson built here.
                            TTLesson lessonToCreate = new TTLesson()
                            {
                                Horizon = horizon,
                                ValidDateRange = validDateRange,
                                Lesson = adminLesson,
                                Classes = timetableClasses.ToHashSet(),
                                StudentGroup = timetableStudentGroup,
                                Subject = timetableSubject,
                                Teacher = currentTimetableTeacher
                            };
                            // Weekly periods are passed with yearly periods 0, so the unit gets
                            // weekly distribution.
                            ITTLesson createdLesson = this.CreateTimetableLessonWithSchedulingUnit(lessonToCreate, assignment.WeeklyPeriods, 0, currentWSUId);
                            lessons.Add(createdLesson);
                            // The created lesson's SchedulingUnit is the unit stored just before
                            // it, and its Id is the one handed to the next horizon.
                            currentWSUId = createdLesson.SchedulingUnit.Id;
                        }

                        // Create yearly SU.
                        if (assignment.YearlyPeriods > 0)
                        {
                            // Independent of the weekly branch, so one horizon can yield both a
                            // weekly and a yearly lesson.
                            TTLesson lessonToCreate = new TTLesson()
                            {
                                Horizon = horizon,
                                ValidDateRange = validDateRange,
                                Lesson = adminLesson,
                                Classes = timetableClasses.ToHashSet(),
                                StudentGroup = timetableStudentGroup,
                                Subject = timetableSubject,
                                Teacher = currentTimetableTeacher
                            };
                            // Weekly periods are passed as 0, so the distribution type becomes
                            // YearlyPeriods.
                            ITTLesson createdLesson = this.CreateTimetableLessonWithSchedulingUnit(lessonToCreate, 0, assignment.YearlyPeriods, currentYSUId);
                            lessons.Add(createdLesson);
                            currentYSUId = createdLesson.SchedulingUnit.Id;
                        }
                    }
                }
            }

            // Empty when there are no assignments, no overlapping horizons, or zero weekly and
            // yearly periods everywhere.
            return lessons;
        }

        public IEnumerable<ITTLesson> GetLessonsByAdminLesson(Lesson lesson)
        {
            return _ttLessonDao.GetByLesson(lesson);
        }

        public void UpdateLesson(ITTLesson ttLesson)
        {
            // A lesson whose identity differs from its admin lesson is rejected before the DAO
            // update, and no notification is posted.
            if (ttLesson.Lesson != null && !ttLesson.IdentityEquals(ttLesson.Lesson))
            {
                throw new LessonIdentityException("The assigned lesson's identity is different from the timetable lesson's identity.");
            }

            _ttLessonDao.Update(ttLesson);
            NotificationCenter.Instance.EntityNotifications.Post(ttLesson, CausingAction.Altered, this);
        }

        public void DeleteLesson(ITTLesson lesson)
        {
            _ttLessonDao.Delete(lesson);
            NotificationCenter.Instance.EntityNotifications.Post(lesson, CausingAction.Deleted, this);
        }

        public void DeleteLessonsOfAdminLesson(Lesson lesson)
        {
            IEnumerable<ITTLesson> timetableLessons = _ttLessonDao.GetByLesson(lesson);
            // Lessons are deleted one by one through the DAO, with no notification per lesson.
            foreach (ITTLesson timetableLesson in timetableLessons)
            {
                _ttLessonDao.Delete(timetableLesson);
            }
            // One notification carries the whole collection of deleted lessons.
            NotificationCenter.Instance.EntityNotifications.Post(timetableLessons, CausingAction.Deleted, this);
        }

        public ITTSchedulingUnit GetSchedulingUnitById(int id)
        {
            return _ttSchedulingUnitDao.GetById(id);
        }

        public IReadOnlyList<ITTSchedulingUnit> GetAllSchedulingUnits()
        {
            return _ttSchedulingUnitDao.GetAll();
        }

        public ITTSchedulingUnit CreateSchedulingUnit(ITTSchedulingUnit unit)
        {
            ITTSchedulingUnit createdUnit = _ttSchedulingUnitDao.Create(unit);
            NotificationCenter.Instance.EntityNotifications.Post(createdUnit, CausingAction.New, this);
            return createdUnit;
        }

        public void DeleteSchedulingUnit(ITTSchedulingUnit unit)
        {
            _ttSchedulingUnitDao.Delete(unit);
            NotificationCenter.Instance.EntityNotifications.Post(unit, CausingAction.Deleted, this);
        }

        public void UpdateSchedulingUnit(ITTSchedulingUnit unit)
        {
            _ttSchedulingUnitDao.Update(unit);
            NotificationCenter.Instance.EntityNotifications.Post(unit, CausingAction.Altered, this);
        }

        public IEnumerable<ITTLesson> GetSchedulingUnitByStudent(ITTStudent student)
        {
            // Despite the name, returns lessons: those whose student group contains the student,
            // over all horizons; lessons without a group are skipped.
            return _ttLessonDao.GetAll().Where(l => l.StudentGroup != null && l.StudentGroup.Students.Contains(student)).ToList();
        }

        public string GetTTLessonTextForExport(ITTLesson ttLesson)
        {
            // Text1 wins; the scheduling unit's Text is used only when Text1 is null or empty.
            string text = ttLesson.Text1;
            if (String.IsNullOrEmpty(text))
                text = ttLesson.SchedulingUnit.Text;

            // A leading underscore hides the text. The check runs before trimming: "_draft" gives
            // an empty string, " Math " gives "Math", and " _x" gives "_x".
            if (String.IsNullOrEmpty(text) || text.First() == '_')
                return String.Empty;

            return text.Trim();
        }

        private IEnumerable<ITTClass> GetOrCreateTimetableClasses(IEnumerable<IClass> adminClasses)
        {
            HashSet<ITTClass> timetableClasses = new HashSet<ITTClass>();
            foreach (IClass adminClass in adminClasses)
            {
                // Timetable classes are matched to admin classes by name only.
                ITTClass timetableClass = this._ttClassService.GetClassByName(adminClass.Name);
                if (timetableClass == null)
                {
                    // Create class in timetabling.
                    timetableClass = new TTClass()
                    {
                        Name = adminClass.Name
                    };
                    timetableClass = this._ttClassService.CreateClass(timetableClass);
                }

                // The set keeps a timetable class once even when several admin classes map to it.
                timetableClasses.Add(timetableClass);
            }

            return timetableClasses;
        }

        private ITTSubject GetOrCreateTimetableSubject(ISubject adminSubject)
        {
            // Same find-by-name-or-create pattern as for classes; the object returned by
            // CreateSubject is the one used.
            ITTSubject timetableSubject = this._ttSubjectService.GetSubjectByName(adminSubject.Name);
            if (timetableSubject == null)
            {
                // Create subject in timetabling.
                timetableSubject = new TTSubject()
                {
                    Name = adminSubject.Name
                };
                timetableSubject = this._ttSubjectService.CreateSubject(timetableSubject);
            }
            return timetableSubject;
        }

        private ITTTeacher GetOrCreateTimetableTeacher(ITeacher adminTeacher)
        {
            // Looked up once per teacher assignment, so an assignment repeating a teacher reuses
            // the stored one.
            ITTTeacher timetableTeacher = this._ttTeacherService.GetTeacherByName(adminTeacher.Name);
            if (timetableTeacher == null)
            {
                // Create timetable teacher.
                timetableTeacher = new TTTeacher()
                {
                    Name = adminTeacher.Name
                };
                timetableTeacher = this._ttTeacherService.CreateTeacher(timetableTeacher);
            }
            return timetableTeacher;
        }

        private ITTStudentGroup GetOrCreateTimetableStudentGroup(IStudentGroup adminStudentGroup)
        {
            // Matched by name; a missing group is created empty, with only its name.
            ITTStudentGroup timetableStudentGroup = this._ttStudentService.GetStudentGroupByName(adminStudentGroup.Name);
            if (timetableStudentGroup == null)
            {
                // Create timetable student group.
                timetableStudentGroup = new TTStudentGroup()
                {
                    Name = adminStudentGroup.Name
                };
                timetableStudentGroup = this._ttStudentService.CreateStudentGroup(timetableStudentGroup);
            }
            return timetableStudentGroup;
        }

        /// <summary>
        /// Stores a new scheduling unit, attaches it to the lesson, and then stores the lesson.
        /// Each step posts its own New notification. The unit goes first so that the lesson refers
        /// to the stored unit. Weekly periods decide the distribution type: (2.5, 0) gives
        /// WeeklyPeriods, and (0, 38) gives YearlyPeriods.
        /// </summary>
        private ITTLesson CreateTimetableLessonWithSchedulingUnit(TTLesson ttLesson, decimal weeklyPeriods, int yearlyPeriods, int schedulingUnitId = 0)
        {

            // If both counts were positive, weekly would win; CreateLessonsForAdminLesson always
            // passes one of them as 0.
            PeriodDistributionType petype = weeklyPeriods > 0 ? PeriodDistributionType.WeeklyPeriods : PeriodDistributionType.YearlyPeriods;

            // The unit's DateRange is a new object built from the lesson's valid range.
            ITTSchedulingUnit schedulingUnit = new TTSchedulingUnit()
            {
                Id = schedulingUnitId,
                Horizon = ttLesson.Horizon,
                WeeklyPeriods = weeklyPeriods,
                YearlyPeriods = yearlyPeriods,
                PeriodDistribution = petype,
                DateRange = new DateRange(ttLesson.ValidDateRange)
            };
            // The stored unit replaces the local one, so the lesson refers to what the DAO
            // returned.
            schedulingUnit = this.CreateSchedulingUnit(schedulingUnit);

            ttLesson.SchedulingUnit = schedulingUnit;
            return this.CreateLesson(ttLesson);
        }

    }
}
