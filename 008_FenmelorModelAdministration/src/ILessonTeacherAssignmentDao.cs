namespace Fenmelor.Model.Administration
{
   using System.Collections.Generic;

   /// <summary>
   /// Storage operations linking teachers to lessons; one lesson may have several assignments.
   /// </summary>
   public interface ILessonTeacherAssignmentDao
   {
      /// <summary>
      ///    Returns all LessonTeacherAssignments.
      /// </summary>
      IEnumerable<LessonTeacherAssignment> GetAll();

      /// <summary>
      /// Returns all Assignments for the given lesson.
      /// </summary>
      IEnumerable<LessonTeacherAssignment> GetAssignmentsByLesson(Lesson lesson);

      /// <summary>
      ///    Returns an existing single LessonTeacherAssignment.
      /// </summary>
      LessonTeacherAssignment GetAssignmentById(int assignmentId);

      /// <summary>
      ///    Create a new LessonTeacherAssignment.
      /// </summary>
      LessonTeacherAssignment Create(LessonTeacherAssignment assignment);

      /// <summary>
      ///    Update an existing LessonTeacherAssignment.
      /// </summary>
      void Update(LessonTeacherAssignment assignment);

      /// <summary>
      ///    Delete an existing LessonTeacherAssignment.
      /// </summary>
      void Delete(LessonTeacherAssignment assignment);
   }
}
