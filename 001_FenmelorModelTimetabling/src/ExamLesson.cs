/*
 * Groups one lesson number with the teachers and rooms assigned to an exam.
 */
using Fenmelor.Model.Administration;
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
    public class ExamLesson
    {
        /// <summary>
        /// Starts both collections empty, so a new instance can be enumerated without null checks.
        /// </summary>
        public ExamLesson()
        {
            Teachers = new List<ITTTeacher>();
            Rooms = new List<ITTRoom>();
        }
        public int Lesson { get; set; }
        public IEnumerable<ITTTeacher> Teachers { get; set; }
        public IEnumerable<ITTRoom> Rooms { get; set; }
    }
}
