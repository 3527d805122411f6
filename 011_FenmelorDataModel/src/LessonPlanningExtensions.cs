/*
 * Answers staffing questions for lessons by scanning every teacher in the lesson's context.
 * QualifiedTeachersExist asks whether any teacher is qualified for the subject.
 * SuitableTeachersExist narrows the search further. It drops question-mark teachers and teachers
 * already on the lesson, and, when the flags ask for it, unqualified teachers and teachers at
 * their target value.
 */
using System.Linq;

namespace Fenmelor.DataModel
{
    public static class LessonPlanningExtensions
    {
        public static bool QualifiedTeachersExist(this ILessonTT lessontt)
        {
            // Teachers come from the lesson's own Context, so the answer depends on which object
            // context the lesson belongs to.
            return lessontt.Context.GetSchedulableResources<ITeacher>().Where(teacher => teacher.IsQualified(lessontt.Subject)).Count() > 0;
        }

        public static bool QualifiedTeachersExist(this IAbstractLesson lesson)
        {
            // A timetable lesson is tested directly. A scheduling unit uses only the subject of
            // its first timetable lesson. An empty unit, or any other lesson type, gives false.
            if (lesson is ILessonTT)
            {
                return ((ILessonTT) lesson).QualifiedTeachersExist();
            }
            if (lesson is ISchedulingUnit)
            {
                var lessontt = ((ISchedulingUnit) lesson).LessonTTCollection.FirstOrDefault();
                if (lessontt != null)
                    return
                        lessontt.Context.GetSchedulableResources<ITeacher>().Where(
                            teacher => teacher.IsQualified(lessontt.Subject)).Count() > 0;
            }
            return false;
        }

        public static bool HasQuestionMarkTeacher(this IAbstractLesson lesson)
        {
            // True when any teacher returned by GetTeachers is flagged as a question-mark teacher.
            return lesson.GetTeachers().Where(teacher => teacher.IsQuestionMarkTeacher).Count() > 0;
        }

        public static bool SuitableTeachersExist(this ILessonTT lessontt, bool bOnlyQualified,
                                                 bool bOnlyNotFullTeachers)
        {
            return SuitableTeachersExist(lessontt, lessontt.Subject, bOnlyQualified, bOnlyNotFullTeachers);
        }

        /// <summary>
        /// The same for a coupling of the term model.
        /// </summary>
        public static bool SuitableTeachersExist(this ICoupling coupling, bool bOnlyQualified,
                                                 bool bOnlyNotFullTeachers)
        {
            return SuitableTeachersExist(coupling, coupling.Subject, bOnlyQualified, bOnlyNotFullTeachers);
        }

        /// <summary>
        /// Shared by both public overloads, which pass in their own subject. With both flags false,
        /// any teacher that is not a question-mark teacher and is not already on the lesson counts.
        /// For example, with both flags true, a qualified teacher who has reached the target value
        /// is rejected by the last test.
        /// </summary>
        private static bool SuitableTeachersExist(ISchedulableFactory lessontt, ISubject subject, bool bOnlyQualified,
                                                  bool bOnlyNotFullTeachers)
        {
            var functor = (System.Func<ITeacher, bool>)((ITeacher teacher) =>
                                                            {
                                                                if (teacher.IsQuestionMarkTeacher) return false;
                                                                if (lessontt.SchedulableResources.Contains(teacher))
                                                                    return false;
                                                                if (bOnlyQualified && !teacher.IsQualified(subject))
                                                                    return false;
                                                                if (bOnlyNotFullTeachers && teacher.HasReachedTargetValue())
                                                                    return false;
                                                                return true;
                                                            });
            return lessontt.Context.GetSchedulableResources<ITeacher>().Where(functor).Count() > 0;
        }
    }
}
