/*
 * Signals a missing timetable lesson and carries its id; the message defaults to empty.
 */
using System;

namespace Fenmelor.Model.Timetabling
{
    public sealed class TimetableLessonNotFoundException :
        Exception
    {
        public int TTLessonId { get; private set; }

        public TimetableLessonNotFoundException(int ttLessonId, string msg = "") : base(msg) { TTLessonId = ttLessonId; }
    }
}
