/*
 * Builds subject combo box items and can narrow them to those matching a teacher. Items are built
 * once in the constructor. While TeacherFilter is null, Items returns every subject; otherwise it
 * yields only the items whose Matches accepts that teacher.
 */
using System.Collections.Generic;
using System.Linq;
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    public class ComboBoxSubjectItemProvider : IComboBoxItemProvider
    {
        private readonly List<SubjectItem> _subject;

        /// <summary>
        /// Null by default, so a new provider lists all subjects; setting it back to null restores
        /// the unfiltered list.
        /// </summary>
        protected ITeacher _TeacherFilter;
        public ITeacher TeacherFilter
        {
            get { return _TeacherFilter; }
            set { _TeacherFilter = value; }
        }

        public ComboBoxSubjectItemProvider(ISubject aSubject)
        {
            _subject = new List<SubjectItem>();
            var newItem = new SubjectItem();
            newItem.Name = aSubject.Name;
            newItem.LongName = aSubject.LongName;
            newItem.BackColor = aSubject.BackColor;
            newItem.ForeColor = aSubject.ForeColor;
            newItem.SetOrigin(aSubject);
            newItem.SortKey = aSubject.SortKey;
            newItem.TypeKey = CooleComboBoxItemTypeEnum.TypeSubject;
            _subject.Add(newItem);
        }

        public ComboBoxSubjectItemProvider(IEnumerable<ISubject> subjects)
        {
            _subject = new List<SubjectItem>();
            // One item per subject, in enumeration order; a null sequence throws a
            // NullReferenceException at the foreach.
            foreach (ISubject aSubject in subjects)
            {
                var newItem = new SubjectItem();
                newItem.Name = aSubject.Name;
                newItem.LongName = aSubject.LongName;
                newItem.BackColor = aSubject.BackColor;
                newItem.ForeColor = aSubject.ForeColor;
                newItem.SetOrigin(aSubject);
                newItem.SortKey = aSubject.SortKey;
                newItem.TypeKey = CooleComboBoxItemTypeEnum.TypeSubject;
                _subject.Add(newItem);
            }
        }

        IEnumerable<IComboBoxItem> IComboBoxItemProvider.Items
        {
            get 
            {
                // The Where query is deferred and reads TeacherFilter while it is being
                // enumerated, so changing the filter after Items was fetched changes what that
                // result yields.
                if (TeacherFilter == null)
                    return _subject;
                else
                    return _subject.Where(s => s.Matches(TeacherFilter));
            }
        }
    }
}
