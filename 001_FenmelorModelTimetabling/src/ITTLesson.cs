/*
 * Timetable lesson entity linking an administration Lesson to a scheduling unit and horizon, with
 * teacher, subject, student group, classes, date scheme and room requirements. It also carries
 * free texts, a value with its operator, pupil counts split three ways, statistical fields,
 * WebUntis flags and Luxembourg accounting data.
 */
using System.Collections.Generic;
using Fenmelor.FrameworkExtensions.Accounting;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Timetabling
{
    public interface ITTLesson : IEntity
    {
        int Id { get; set; }
        ITTSchedulingUnit SchedulingUnit { get; set; }
        ITTHorizon Horizon { get; }
        /* Deprecated: */
        DateRange ValidDateRange { get; }
        Administration.Lesson Lesson { get; set; }
        ITTTeacher Teacher { get; }
        ITTSubject Subject { get; }
        ITTStudentGroup StudentGroup { get; }
        IEnumerable<ITTClass> Classes { get; }
        ITTLessonDateScheme LessonDateScheme { get; }
        IEnumerable<ITTRoomRequirement> RoomRequirements { get; }
        /// <summary>
        /// Text1 is the only text that JsonTTLesson.ToJson exports; Text2 is not written there.
        /// </summary>
        string Text1 { get; set; }
        string Text2 { get; set; }
        ValueOperator ValueOperator { get; set; }
        IValue Value { get; }
        int PupilsMale { get; set; }
        int PupilsFemale { get; set; }
        int PupilsIntersex { get; set; }
        string StatisticalCode { get; }
        string GegenstandsArt { get; set; }
        bool WebUntisExclude { get; }
        bool WebUntisExcludeCentral { get; }
        bool WebUntisPerformanceGroup { get; }
        bool WebUntisStudentAbsenceCheck { get; }
        bool WebUntisTeachingContentEntries { get; }
        LuxembourgAccountingData LuxembourgAccounting { get; set; }
    }
}
