/*
 * Wraps one department, or each department in a sequence, as a department-typed combo box item and
 * keeps a link to the source through SetOrigin. Items are built only at construction, and Items
 * exposes the resulting list without filtering.
 */
using System.Collections.Generic;
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    public class ComboBoxDepartmentItemProvider : IComboBoxItemProvider
    {
        private readonly List<DepartmentItem> _department;

        public ComboBoxDepartmentItemProvider(IDepartment aDepartment)
        {
            _department = new List<DepartmentItem>();
            var newItem = new DepartmentItem();
            // Display text, colors and sort key are copied at this moment; later changes to the
            // department do not reach these fields from here.
            newItem.Name = aDepartment.Name;
            newItem.LongName = aDepartment.LongName;
            newItem.BackColor = aDepartment.BackColor;
            newItem.ForeColor = aDepartment.ForeColor;
            newItem.SetOrigin(aDepartment);
            newItem.SortKey = aDepartment.SortKey;
            newItem.TypeKey = CooleComboBoxItemTypeEnum.TypeDepartment;
            _department.Add(newItem);
        }

        public ComboBoxDepartmentItemProvider(IEnumerable<IDepartment> departments)
        {
            _department = new List<DepartmentItem>();
            // One item is added per department, in the order the sequence yields them, with no
            // check for duplicates.
            foreach (IDepartment aDepartment in departments)
            {
                var newItem = new DepartmentItem();
                newItem.Name = aDepartment.Name;
                newItem.LongName = aDepartment.LongName;
                newItem.BackColor = aDepartment.BackColor;
                newItem.ForeColor = aDepartment.ForeColor;
                newItem.SetOrigin(aDepartment);
                newItem.SortKey = aDepartment.SortKey;
                newItem.TypeKey = CooleComboBoxItemTypeEnum.TypeDepartment;
                _department.Add(newItem);
            }
        }

        /// <summary>
        /// The List&lt;DepartmentItem&gt; is returned as IEnumerable&lt;IComboBoxItem&gt; through
        /// interface covariance; callers get the same list instance on every call.
        /// </summary>
        IEnumerable<IComboBoxItem> IComboBoxItemProvider.Items
        {
            get { return _department; }
        }
    }
}
