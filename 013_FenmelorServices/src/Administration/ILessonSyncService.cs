/*
 * Declares the contract for lesson synchronisation. It compares local and remote lessons, each
 * keyed to its teacher assignments, into a set of differences, and can refresh a single
 * difference. It also gathers local lesson data from a start date for WebUntis and applies a
 * chosen sync action.
 */
using Fenmelor.Services.Administration.LessonSync;
using System.Collections.Generic;
using Fenmelor.Model.Administration;
using NodaTime;
using Fenmelor.Model.Api.WebUntis;

namespace Fenmelor.Services.Administration
{
    public interface ILessonSyncService
    {
        IEnumerable<LessonDifference> CreateDifferenceSet(Dictionary<Lesson, List<LessonTeacherAssignment>> localLessons, Dictionary<Lesson, List<LessonTeacherAssignment>> remoteLessons);
        LessonDifference UpdateDifference(LessonDifference difference);
        List<LessonSerializationCompound> GetLocalLessonDataForWebUntis(LocalDate startDate, GetLocalLessonDataForWebUntisOptions options = GetLocalLessonDataForWebUntisOptions.None);
        void ApplySyncAction(ISyncAction action);
    }

    /// <summary>
    /// None is the default option; UseLuxAccounting is the only other choice.
    /// </summary>
    public enum GetLocalLessonDataForWebUntisOptions
    {
        None,
        UseLuxAccounting
    }
}
