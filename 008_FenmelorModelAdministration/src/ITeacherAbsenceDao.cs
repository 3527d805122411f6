namespace Fenmelor.Model.Administration
{
   using System.Collections.Generic;

   /// <summary>
   /// Storage operations for teacher absences; only reading and deleting are offered here.
   /// </summary>
   public interface ITeacherAbsenceDao
   {
      /// <summary>
      ///    Returns all TeacherAbsences.
      /// </summary>
      IEnumerable<ITeacherAbsence> GetAll();

      /// <summary>
      ///    Returns all abscences of one teacher
      /// </summary>
      IEnumerable<ITeacherAbsence> GetByTeacher(ITeacher teacher);

      /// <summary>
      ///    Returns an existing single TeacherAbsence.
      /// </summary>
      ITeacherAbsence GetById(int id);

      /// <summary>
      ///    Delete an existing TeacherAbsence.
      /// </summary>
      void Delete(ITeacherAbsence absence);
   }
}
