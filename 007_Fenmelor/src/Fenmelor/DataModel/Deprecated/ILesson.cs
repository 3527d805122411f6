using System;
using System.Collections.Generic;
using Fenmelor.DataModel;

namespace Fenmelor.DataModel.Deprecated
{
  /// <summary>
  /// Provides a base class for lessons and concludes all methods common to lessons
  /// (e.g. retrieving the lessons of a teacher or adding a subject to a lesson).<br/>
  /// Note that all methods concerning absence and substitutions are not supported since
  /// version 2011 as substitutions are now added explicitly in the classbook.
  /// </summary>
  public interface ILesson : IEntity
  {
    ISubject Subject { get; }

    IList<ITeacher> Teachers { get; }

    IList<IClass> Classes { get; }

    Int32 Periods { get; }

    /// <summary>
    /// The value of this lesson for the given element. The shown code does not say which unit it
    /// uses.
    /// </summary>
    double GetValue(IElement element);
  }
}
