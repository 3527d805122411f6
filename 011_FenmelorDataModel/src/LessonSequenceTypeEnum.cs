/*
 * The kinds of lesson sequence that ILessonSequence.Type can report.
 */
namespace Fenmelor.DataModel
{
    public enum LessonSequenceTypeEnum
    {
        WeeklySequence,
        LessonSequence,
        LessonCluster,
        CalendarSequence
    }
}
