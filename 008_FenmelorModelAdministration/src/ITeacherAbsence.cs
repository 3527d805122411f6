/*
 * Read-only view of one teacher's absence: the teacher, its time range, reason and text.
 */
namespace Fenmelor.Model.Administration
{
   using Fenmelor.FrameworkExtensions.Time;

   public interface ITeacherAbsence : IEntity
   {
      int Id { get; }

      ITeacher AbsentTeacher { get; }

      DateTimeRange Time { get; }

      IAbsenceReason Reason { get; }

      string Text { get; }
   }
}
