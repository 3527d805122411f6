using System;
using System.Collections.Generic;
using System.Linq;
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// The lesson assistant's figures over one object context. Teachers are measured against
    /// their weekly target (question-mark teachers and teachers without a target left out). Lesson
    /// lines without a real teacher (a missing or question-mark one) are split into those a
    /// suitable teacher (qualified, not yet full) could take, the teacher suggestions, and the
    /// rest, the subject shortages.
    /// </summary>
    public class LessonAssistantCalculationEngine : ILessonAssistantCalculationEngine
    {
        private readonly IObjectContext m_context;

        public LessonAssistantCalculationEngine(IObjectContext context)
        {
            m_context = context;
        }

        public int GetTeacherSuggestionSubjectsCount()
        {
            return GetLinesWithTeacherSuggestion().Select(line => line.Subject).Distinct().Count();
        }

        /// <summary>
        /// Weekly periods of the lessons with a teacher suggestion, each lesson counted once.
        /// </summary>
        public int GetTeacherSuggestionPeriodsCount()
        {
            return GetLinesWithTeacherSuggestion().Select(line => line.SchedulingUnit).Distinct().Sum(lesson => lesson.WeeklyPeriods);
        }

        /// <summary>
        /// Teachers under their target who are qualified for a lesson line still without a teacher.
        /// </summary>
        public int GetLessonSuggestionTeachersCount()
        {
            var lines = GetLinesWithoutTeacher().ToList();
            return GetTeachersWithTarget().Count(teacher => !teacher.HasReachedTargetValue() && lines.Any(line => teacher.IsQualified(line.Subject)));
        }

        public int GetSubjectShortageCount()
        {
            return GetSubjectShortageSubjects().Count;
        }

        /// <summary>
        /// The subjects of the lesson lines without a teacher that no suitable teacher could take, each once.
        /// </summary>
        public List<ISubject> GetSubjectShortageSubjects()
        {
            return GetLinesWithoutTeacher().Where(line => !line.SuitableTeachersExist(true, true)).Select(line => line.Subject).Distinct().ToList();
        }

        /// <summary>
        /// Rounded to whole percent; 0 without teachers that have a target.
        /// </summary>
        public int GetTeacherWhichReachTargetPercent()
        {
            int teacherCount = GetTeachersWithTarget().Count();
            if (teacherCount == 0)
            {
                return 0;
            }
            return Convert.ToInt32(Math.Round(100.0 * GetTeacherWhichReachTargetCount() / teacherCount));
        }

        public int GetUnderemployedTeacherCount()
        {
            return GetTeachersWithTarget().Count(teacher => !teacher.HasReachedTargetValue());
        }

        public int GetOveremployedTeacherCount()
        {
            return GetTeachersWithTarget().Count(teacher => teacher.LessonValue + teacher.ReductionValue > teacher.WeeklyTarget);
        }

        /// <summary>
        /// Teachers whose lesson and reduction values reach their target, those above it included.
        /// </summary>
        public int GetTeacherWhichReachTargetCount()
        {
            return GetTeachersWithTarget().Count(teacher => teacher.HasReachedTargetValue());
        }

        public double GetTotalReductions()
        {
            return GetTeachers().Sum(teacher => teacher.ReductionValue);
        }

        /// <summary>
        /// Teachers with a reduction.
        /// </summary>
        public int GetReductionCount()
        {
            return GetTeachers().Count(teacher => teacher.ReductionValue != 0.0);
        }

        private IEnumerable<ITeacher> GetTeachers()
        {
            return m_context.GetSchedulableResources<ITeacher>().Where(teacher => !teacher.IsQuestionMarkTeacher);
        }

        private IEnumerable<ITeacher> GetTeachersWithTarget()
        {
            return GetTeachers().Where(teacher => teacher.WeeklyTarget != 0.0);
        }

        /// <summary>
        /// Lesson lines with a missing (null) or question-mark teacher, as the controller counts its
        /// lessons without teacher; a line with no teacher at all is not one of them.
        /// </summary>
        private IEnumerable<ILessonTT> GetLinesWithoutTeacher()
        {
            return m_context.GetLessons().SelectMany(lesson => lesson.LessonTTCollection).Where(line => line.GetTeachers().Any(teacher => teacher == null || teacher.IsQuestionMarkTeacher));
        }

        private IEnumerable<ILessonTT> GetLinesWithTeacherSuggestion()
        {
            return GetLinesWithoutTeacher().Where(line => line.SuitableTeachersExist(true, true));
        }
    }
}
