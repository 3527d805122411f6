/*
 * Builds teacher combo box items from one teacher or a sequence, optionally attaching schedule
 * slots to each item, and can narrow the list by a set of subjects. Every constructor copies
 * names, colors and sort key and links the item to its teacher via SetOrigin. While the subject
 * filter has never been assigned, Items returns every teacher. After it has been assigned, each
 * item goes through Matches with the filter list.
 */
using System.Collections.Generic;
using System.Linq;
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    public class ComboBoxTeacherItemProvider : IComboBoxItemProvider
    {
        protected ScheduleSlot Slot { get; set; }

        private readonly List<TeacherItem> _teacher;

        /// <summary>
        /// Null until SubjectFilter is first assigned; the setter then reuses this one list,
        /// clearing and refilling it.
        /// </summary>
        protected List<ISubject> _SubjectFilter;

        public IEnumerable<ISubject> SubjectFilter
        {
            get { return _SubjectFilter; }
            set
            {
                // Assigning null leaves an empty list rather than null, so filtering stays on;
                // whether an empty list admits any teacher depends on Matches.
                if (_SubjectFilter == null) _SubjectFilter = new List<ISubject>();
                _SubjectFilter.Clear();
                // The subjects are copied in, so later changes to the source collection do not
                // affect the filter.
                if (value != null)
                    foreach (var sub in value) _SubjectFilter.Add(sub);
            }
        }

        public ComboBoxTeacherItemProvider(ITeacher aTeacher)
        {
            _teacher = new List<TeacherItem>();
            var newItem = new TeacherItem();
            newItem.Name = aTeacher.Name;
            newItem.LongName = aTeacher.LongName;
            newItem.BackColor = aTeacher.BackColor;
            newItem.ForeColor = aTeacher.ForeColor;
            newItem.SetOrigin(aTeacher);
            newItem.SortKey = aTeacher.SortKey;
            newItem.TypeKey = CooleComboBoxItemTypeEnum.TypeTeacher;
            _teacher.Add(newItem);
        }

        public ComboBoxTeacherItemProvider(IEnumerable<ITeacher> teachers)
        {
            _teacher = new List<TeacherItem>();
            // One item per teacher, in order; an empty sequence gives an empty list, and a null
            // one throws a NullReferenceException.
            foreach (ITeacher aTeacher in teachers)
            {
                var newItem = new TeacherItem();
                newItem.Name = aTeacher.Name;
                newItem.LongName = aTeacher.LongName;
                newItem.BackColor = aTeacher.BackColor;
                newItem.ForeColor = aTeacher.ForeColor;
                newItem.SetOrigin(aTeacher);
                newItem.SortKey = aTeacher.SortKey;
                newItem.TypeKey = CooleComboBoxItemTypeEnum.TypeTeacher;
                _teacher.Add(newItem);
            }
        }
        /// <summary>
        /// Same as the single-teacher constructor, plus SetScheduleSlots with the given slots.
        /// </summary>
        public ComboBoxTeacherItemProvider(ITeacher aTeacher, IEnumerable<ScheduleSlot> slots)
        {
            _teacher = new List<TeacherItem>();

            var newItem = new TeacherItem();
            newItem.Name = aTeacher.Name;
            newItem.LongName = aTeacher.LongName;
            newItem.BackColor = aTeacher.BackColor;
            newItem.ForeColor = aTeacher.ForeColor;
            newItem.SetOrigin(aTeacher);
            newItem.SortKey = aTeacher.SortKey;
            newItem.TypeKey = CooleComboBoxItemTypeEnum.TypeTeacher;
            newItem.SetScheduleSlots(slots);
            _teacher.Add(newItem);
        }

        public ComboBoxTeacherItemProvider(IEnumerable<ITeacher> teachers, IEnumerable<ScheduleSlot> slots)
        {
            _teacher = new List<TeacherItem>();
            // Every teacher's item receives the same slots sequence object.
            foreach (ITeacher aTeacher in teachers)
            {
                var newItem = new TeacherItem();
                newItem.Name = aTeacher.Name;
                newItem.LongName = aTeacher.LongName;
                newItem.BackColor = aTeacher.BackColor;
                newItem.ForeColor = aTeacher.ForeColor;
                newItem.SetOrigin(aTeacher);
                newItem.SortKey = aTeacher.SortKey;
                newItem.TypeKey = CooleComboBoxItemTypeEnum.TypeTeacher;
                newItem.SetScheduleSlots(slots);
                _teacher.Add(newItem);
            }
        }

        IEnumerable<IComboBoxItem> IComboBoxItemProvider.Items
        {
            get
            {
                // Matches receives the live filter list, not a copy. The Where is deferred, so
                // later changes made through SubjectFilter alter what an already fetched result
                // yields when it is enumerated.
                if (SubjectFilter == null)
                    return _teacher;
                else
                    return _teacher.Where(t => t.Matches(SubjectFilter));
            }
        }
    }
}
