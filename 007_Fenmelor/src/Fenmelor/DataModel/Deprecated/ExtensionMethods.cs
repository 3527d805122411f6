namespace Fenmelor.DataModel.Deprecated
{
  using System;
  using System.Collections;
  using System.Linq;  

  /// <summary>
  /// Some useful extension methods for data model-related tasks.
  /// </summary>
  public static class ExtensionMethods
  {
    /// <summary>
    /// Checks whether or not the lesson can be linked with this subject, i. e. it has one coupling using that particular subject.
    /// </summary>
    public static bool HasSubject(this IBaseLesson lesson, ISubject aSubject)
    {
      // == on an interface compares references, so only the same subject instance counts.
      var couplings = lesson.Couplings.Where(coupling => coupling.Subject == aSubject);
      return couplings.Count() > 0;
    }

    /// <summary>
    /// Checks whether or not the lesson can be linked with this teacher, i. e. it has one coupling using that particular teacher.
    /// </summary>
    public static bool HasTeacher(this IBaseLesson lesson, ITeacher aTeacher)
    {
      // True if any coupling's teachers include this teacher; all couplings are walked.
      var couplings = lesson.Couplings.Where(coupling => coupling.Teachers.Contains(aTeacher));
      return couplings.Count() > 0;
    }

    /// <summary>
    /// Checks whether or not the lesson can be linked with this class, i. e. it has one coupling using that particular class.
    /// </summary>
    public static bool HasClass(this IBaseLesson lesson, IClass aClass)
    {
      var couplings = lesson.Couplings.Where(coupling => coupling.Classes.Contains(aClass));
      return couplings.Count() > 0;
    }

    /// <summary>
    /// Matches are appended to arrLesson without clearing it, and the return is its total count,
    /// e.g. two entries passed in plus three matches return 5. Every entry of Lessons must be an
    /// ILesson or the cast throws.
    /// </summary>
    public static int GetLessons(this IClass aClass, ITeacher aTeacher, ref ArrayList arrLesson)
    {
      for (int iX = 0; iX < aClass.Lessons.Count; iX++)
      {
        ILesson lesson = (ILesson)aClass.Lessons[iX];
        if (lesson.Teachers == null)
          continue;

        if (lesson.Teachers.Contains(aTeacher))
          arrLesson.Add(lesson);
      }
      return arrLesson.Count;
    }
    /// <summary>
    /// Same appending and counting rule as the overload above.
    /// </summary>
    public static int GetLessons(this IClass aClass, ISubject aSubject, ref ArrayList arrLesson)
    {
      for (int iX = 0; iX < aClass.Lessons.Count; iX++)
      {
        ILesson lesson = (ILesson)aClass.Lessons[iX];
        if (lesson.Subject == aSubject)
          arrLesson.Add(lesson);
      }
      return arrLesson.Count;
    }
    public static int GetLessons(this ITeacher aTeacher, IClass aClass, ref ArrayList arrLesson)
    {
      for (int iX = 0; iX < aTeacher.Lessons.Count; iX++)
      {
        ILesson lesson = (ILesson)aTeacher.Lessons[iX];
        if (lesson.Classes.Contains(aClass))
          arrLesson.Add(lesson);
      }
      return arrLesson.Count;
    }
    public static int GetLessons(this ITeacher aTeacher, ISubject aSubject, ref ArrayList arrLesson)
    {
      for (int iX = 0; iX < aTeacher.Lessons.Count; iX++)
      {
        ILesson lesson = (ILesson)aTeacher.Lessons[iX];
        if (lesson.Subject == aSubject)
          arrLesson.Add(lesson);
      }
      return arrLesson.Count;
    }
    public static int GetLessons(this ISubject aSubject, IClass aClass, ref ArrayList arrLesson)
    {
      for (int iX = 0; iX < aSubject.Lessons.Count; iX++)
      {
        ILesson lesson = (ILesson)aSubject.Lessons[iX];
        if (lesson.Classes.Contains(aClass))
          arrLesson.Add(lesson);
      }
      return arrLesson.Count;
    }
    public static int GetLessons(this ISubject aSubject, ITeacher aTeacher, ref ArrayList arrLesson)
    {
      for (int iX = 0; iX < aSubject.Lessons.Count; iX++)
      {
        ILesson lesson = (ILesson)aSubject.Lessons[iX];
        if (lesson.Teachers.Contains(aTeacher))
          arrLesson.Add(lesson);
      }
      return arrLesson.Count;
    }
  }  
}
