/*
 * A lesson entry inside a scheduling unit, with its classes, student group, subject, teacher, two
 * texts and room requirements. It also carries ValueOrFactor, an operator function, its
 * OperatorType and a read-only Value.
 */
namespace Fenmelor.DataModel
{
    using System;
    using System.Collections.Generic;

    public interface ILessonTT : IAbstractLesson, ISchedulableFactory, IEntity, ITTEntity
    {
        ISchedulingUnit SchedulingUnit { get; }
        IEnumerable<IClass> Classes { get; }
        IStudentGroup StudentGroup { get; set; }
        ISubject Subject { get; set; }
        ITeacher Teacher { get; }
        string Text1 { get; set; }
        string Text2 { get; set; }
        double ValueOrFactor { get; set; }
        Func<double, double> OperatorForValue { get; set; }
        double Value { get; }
        ValueCalculationOperatorEnum OperatorType { get; }
        IEnumerable<IRoomRequirement> RoomRequirements { get; }
    }
}
