/*
 * Named date scheme entity pairing a DateScheme with periodic weeks and Ignored and Fixed flags.
 */
using System.Collections.Generic;
using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Timetabling
{
    public interface ITTLessonDateScheme : IEntity, IElement 
    {
        int Id { get; }
        DateScheme DateScheme { get; }
        IEnumerable<TTPeriodicWeek> PeriodicWeeks { get; }

        bool Ignored { get; }
        bool Fixed { get; }
    }
}
