/*
 * Adds a lesson-teacher assignment range so that only touching ranges with equal Luxembourg
 * accounting data are combined with it, while the other touching ranges are returned as they are.
 * CanMerge picks the ranges to combine, and the LessonTeacherAssignmentRangeResolver held in a
 * field splits and sums them.
 */
namespace Fenmelor.Services.Administration
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Fenmelor.FrameworkExtensions.Collections.Generic;
    using Fenmelor.FrameworkExtensions.Range;
    using Fenmelor.Model.Administration;

    using NodaTime;

    internal sealed class LuxembourgAccountingTeacherRangeResolver : IRangeResolver<LessonTeacherAssignmentRange, LocalDate>
    {
        public IEnumerable<LessonTeacherAssignmentRange> OnAdd(LessonTeacherAssignmentRange newRange, IEnumerable<LessonTeacherAssignmentRange> touchingRanges)
        {
            if(touchingRanges.Count() == 0)
            {
                // There are no conflicting ranges, so nothing has to be adapted.
                return newRange.Yield();
            }

            // Where is deferred, so CanMerge runs only when the result is enumerated. If nothing
            // can merge, the standard resolver gets an empty sequence and yields the new range
            // alone.
            var mergables = touchingRanges.Where(r => CanMerge(newRange.Assignment, r.Assignment));

            // When ranges are merged, nothing may be adapted. For the other ranges, the standard behaviour applies.
            return touchingRanges.Except(mergables).Concat(_standardRangeResolver.OnAdd(newRange, mergables));
        }

        public IEnumerable<LessonTeacherAssignmentRange> OnRemove(LessonTeacherAssignmentRange range, IEnumerable<LessonTeacherAssignmentRange> touchingRanges)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Static object.Equals gives true when both are null or ltau1.Equals(ltau2) holds, and
        /// false when only one is null.
        /// </summary>
        private bool CanMerge(LessonTeacherAssignment asmt1, LessonTeacherAssignment asmt2)
        {
            var ltau1 = asmt1.LuxembourgAccounting;
            var ltau2 = asmt2.LuxembourgAccounting;

            if (Equals(ltau1, ltau2))
            {
                return true;
            }

            return false;
        }

        private IRangeResolver<LessonTeacherAssignmentRange, LocalDate> _standardRangeResolver = new LessonTeacherAssignmentRangeResolver();
    }
}
