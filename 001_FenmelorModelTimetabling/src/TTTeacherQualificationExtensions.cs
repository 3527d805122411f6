using Fenmelor.Model.Administration;
using System.Collections.Generic;
using System.Linq;

namespace Fenmelor.Model.Timetabling
{
    /// <summary>
    /// Subject and level checks for teacher qualifications.
    /// </summary>
    public static class TTTeacherQualificationExtensions
    {
        /// <summary>
        /// Checks, if a qualification qualifies for a subject. True, if the subject is given directly or in a subject group.
        /// </summary>
        /// <param name="subject">The subject.</param>
        /// <returns>True, if the subject qualifies.</returns>
        public static bool QualifiesForSubject(this ITTTeacherQualification qualification, ITTSubject subject)
        {
            // Direct hit.
            if (qualification.Subjects.Contains(subject))
                return true;
            // Check subject groups, is there are any.
            if (qualification.SubjectGroups.Any(sg => sg.Subjects.Contains(subject)))
                return true;
            // Subject matching uses ITTSubject Equals, so subjects match by name.
            return false;
        }

        /// <summary>
        /// Checks, qualifies for all levels.
        /// </summary>
        /// <param name="qualification">The qualification.</param>
        /// <param name="levels">The levels.</param>
        /// <returns>True, if every level is covered by the qualification.</returns>
        public static bool QualifiesForLevels(this ITTTeacherQualification qualification, IEnumerable<int> levels)
        {
            // Every requested level must be in the qualification; an empty level list always
            // qualifies.
            return !levels.Except(qualification.Levels).Any();
        }
    }
}
