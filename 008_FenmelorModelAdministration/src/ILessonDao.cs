namespace Fenmelor.Model.Administration
{
   using System.Collections.Generic;

   /// <summary>
   /// Storage operations for lessons, working on the concrete Lesson type.
   /// </summary>
   public interface ILessonDao
   {
      /// <summary>
      ///    Returns all lessons.
      /// </summary>
      IEnumerable<Lesson> GetAll();

      /// <summary>
      ///    Returns an existing single lesson.
      /// </summary>
      Lesson GetById(int id);

      /// <summary>
      /// Returns existing lessons that match the identity hash that is passed.
      /// </summary>
      Lesson GetByIdentityHash(int identityHash);

      /// <summary>
      ///    Create a new lesson.
      /// </summary>
      Lesson Create(Lesson lesson);

      /// <summary>
      ///    Update an existing lesson.
      /// </summary>
      void Update(Lesson lesson);

      /// <summary>
      ///    Delete an existing lesson.
      /// </summary>
      void Delete(Lesson lesson);
   }
}
