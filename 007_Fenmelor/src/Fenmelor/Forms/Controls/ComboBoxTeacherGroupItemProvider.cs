/*
 * Converts one teacher group, or every group in a sequence, into a teacher-group-typed combo box
 * item. Each item takes the group's names, colors and sort key and is linked to its source via
 * SetOrigin. The list is filled only at construction, and Items returns all of it.
 */
using System.Collections.Generic;
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    public class ComboBoxTeacherGroupItemProvider : IComboBoxItemProvider
    {
        private readonly List<TeacherGroupItem> _teacherGroup;

        public ComboBoxTeacherGroupItemProvider(ITeacherGroup aTeacherGroup)
        {
            _teacherGroup = new List<TeacherGroupItem>();
            var newItem = new TeacherGroupItem();
            // Values are copied once, here; the item does not re-read the group afterwards.
            newItem.Name = aTeacherGroup.Name;
            newItem.LongName = aTeacherGroup.LongName;
            newItem.BackColor = aTeacherGroup.BackColor;
            newItem.ForeColor = aTeacherGroup.ForeColor;
            newItem.SetOrigin(aTeacherGroup);
            newItem.SortKey = aTeacherGroup.SortKey;
            newItem.TypeKey = CooleComboBoxItemTypeEnum.TypeTeacherGroup;
            _teacherGroup.Add(newItem);
        }

        public ComboBoxTeacherGroupItemProvider(IEnumerable<ITeacherGroup> teacherGroups)
        {
            _teacherGroup = new List<TeacherGroupItem>();
            // Groups are added in the order the sequence yields them, with no duplicate check; a
            // null sequence throws a NullReferenceException.
            foreach (ITeacherGroup aTeacherGroup in teacherGroups)
            {
                var newItem = new TeacherGroupItem();
                newItem.Name = aTeacherGroup.Name;
                newItem.LongName = aTeacherGroup.LongName;
                newItem.BackColor = aTeacherGroup.BackColor;
                newItem.ForeColor = aTeacherGroup.ForeColor;
                newItem.SetOrigin(aTeacherGroup);
                newItem.SortKey = aTeacherGroup.SortKey;
                newItem.TypeKey = CooleComboBoxItemTypeEnum.TypeTeacherGroup;
                _teacherGroup.Add(newItem);
            }
        }

        /// <summary>
        /// Reached only through IComboBoxItemProvider; it returns the internal list instance on
        /// every call.
        /// </summary>
        IEnumerable<IComboBoxItem> IComboBoxItemProvider.Items
        {
            get { return _teacherGroup; }
        }
    }
}
