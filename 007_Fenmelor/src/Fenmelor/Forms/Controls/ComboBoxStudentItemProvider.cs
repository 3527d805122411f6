/*
 * Wraps students as student-typed combo box items through four constructors: one student or a
 * sequence, each optionally with schedule slots. Each item gets the student's names, colors and
 * sort key and is linked to the student through SetOrigin. The slot variants also call
 * SetScheduleSlots on each item. Items returns the finished list unfiltered.
 */
using System.Collections.Generic;
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    public class ComboBoxStudentItemProvider : IComboBoxItemProvider
    {
        private readonly List<StudentItem> _student;

        public ComboBoxStudentItemProvider(IStudent aStudent)
        {
            _student = new List<StudentItem>();
            var newItem = new StudentItem();
            // The student's properties are read only during construction; the item keeps the
            // values it got here.
            newItem.Name = aStudent.Name;
            newItem.LongName = aStudent.LongName;
            newItem.BackColor = aStudent.BackColor;
            newItem.ForeColor = aStudent.ForeColor;
            newItem.SetOrigin(aStudent);
            newItem.SortKey = aStudent.SortKey;
            newItem.TypeKey = CooleComboBoxItemTypeEnum.TypeStudent;
            _student.Add(newItem);
        }

        public ComboBoxStudentItemProvider(IEnumerable<IStudent> students)
        {
            _student = new List<StudentItem>();
            // Students become items one by one, in the order given; an empty sequence yields an
            // empty list, and a null one throws a NullReferenceException.
            foreach (IStudent aStudent in students)
            {
                var newItem = new StudentItem();
                newItem.Name = aStudent.Name;
                newItem.LongName = aStudent.LongName;
                newItem.BackColor = aStudent.BackColor;
                newItem.ForeColor = aStudent.ForeColor;
                newItem.SetOrigin(aStudent);
                newItem.SortKey = aStudent.SortKey;
                newItem.TypeKey = CooleComboBoxItemTypeEnum.TypeStudent;
                _student.Add(newItem);
            }
        }

        /// <summary>
        /// Matches the single-student constructor but also attaches the given slots to the item.
        /// </summary>
        public ComboBoxStudentItemProvider(IStudent aStudent, IEnumerable<ScheduleSlot> slots)
        {
            _student = new List<StudentItem>();

            var newItem = new StudentItem();
            newItem.Name = aStudent.Name;
            newItem.LongName = aStudent.LongName;
            newItem.BackColor = aStudent.BackColor;
            newItem.ForeColor = aStudent.ForeColor;
            newItem.SetOrigin(aStudent);
            newItem.SortKey = aStudent.SortKey;
            newItem.TypeKey = CooleComboBoxItemTypeEnum.TypeStudent;
            // Called last, after all other fields are set; the slots sequence is passed through as
            // received.
            newItem.SetScheduleSlots(slots);
            _student.Add(newItem);
        }

        public ComboBoxStudentItemProvider(IEnumerable<IStudent> students, IEnumerable<ScheduleSlot> slots)
        {
            _student = new List<StudentItem>();
            // The same slots object is handed to every student's item, so each item receives an
            // identical reference.
            foreach (IStudent aStudent in students)
            {
                var newItem = new StudentItem();
                newItem.Name = aStudent.Name;
                newItem.LongName = aStudent.LongName;
                newItem.BackColor = aStudent.BackColor;
                newItem.ForeColor = aStudent.ForeColor;
                newItem.SetOrigin(aStudent);
                newItem.SortKey = aStudent.SortKey;
                newItem.TypeKey = CooleComboBoxItemTypeEnum.TypeStudent;
                newItem.SetScheduleSlots(slots);
                _student.Add(newItem);
            }
        }

        /// <summary>
        /// Explicit interface member returning the internal list, not a copy.
        /// </summary>
        IEnumerable<IComboBoxItem> IComboBoxItemProvider.Items
        {
            get { return _student; }
        }
    }
}
