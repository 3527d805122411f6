/*
 * Pairs an exam with a collision kind; the constructor sets both, and either can be replaced
 * afterwards.
 */
using System;
using NodaTime;
using Fenmelor.Model;
using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Timetabling
{
    public class ExamCollision
    {
        public ExamCollision(ITTExam exam, ExamCollisionEnum type)
        {
            Exam = exam;
            Type = type;
        }

        public ITTExam Exam { get; set; }
        public ExamCollisionEnum Type { get; set; }
    }
}
