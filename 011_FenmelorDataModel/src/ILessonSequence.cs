/*
 * A named, sortable sequence of scheduling units, with its kind given by LessonSequenceTypeEnum.
 */
namespace Fenmelor.DataModel
{
    using System;
    using System.Collections.Generic;

    public interface ILessonSequence : IEntity
    {
        string Name { get; }
        IEnumerable<ISchedulingUnit> Lessons { get; }
        int SortKey { get; }
        LessonSequenceTypeEnum Type { get; }
    }
}
