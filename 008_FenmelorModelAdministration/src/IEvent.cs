/*
 * Describes a read-only event: an id, a time range, one subject, student group and reason, any
 * number of teachers, classes and rooms, and text.
 */
namespace Fenmelor.Model.Administration
{
   using System.Collections.Generic;

   using Fenmelor.FrameworkExtensions.Time;

   public interface IEvent : IEntity
   {
      int Id { get; }

      DateTimeRange Time { get; }

      ISubject Subject { get; }
      IEnumerable<ITeacher> Teachers { get; }
      IEnumerable<IClass> Classes { get; }
      IEnumerable<IRoom> Rooms { get; }
      IStudentGroup StudentGroup { get; }
      IAbsenceReason Reason { get; }
      string Text { get; }
   }
}
