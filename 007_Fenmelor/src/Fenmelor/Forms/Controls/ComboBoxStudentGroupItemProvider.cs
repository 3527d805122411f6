/*
 * Builds student group combo box items and can narrow them by a set of classes and a subject. The
 * filters are set directly or taken from a substitution or an event; each of those setters
 * overwrites both filters, so the last one assigned wins. Items returns the full list only while
 * both filters are null, as the constructors leave them. Otherwise it yields only the items whose
 * Matches accepts the current filters.
 */
using System.Collections.Generic;
using System.Linq;
using Fenmelor.DataModel;
using Fenmelor.Forms.Controls;
using System.Collections;

namespace Fenmelor.Forms.Controls
{
    public class ComboBoxStudentGroupItemProvider : IComboBoxItemProvider
    {
        private readonly List<StudentGroupItem> _sg;

        /// <summary>
        /// Null until ClassesFilter is first assigned; after that it is never null again, because
        /// the setter only clears and refills this one list.
        /// </summary>
        protected List<IClass> _ClassesFilter;
        public IEnumerable<IClass> ClassesFilter
        {
            protected get { return _ClassesFilter; }
            set
            {
                // Assigning null leaves an empty list instead of null, so once ClassesFilter has
                // been set, Items never returns to the unfiltered branch.
                if (_ClassesFilter == null)
                    _ClassesFilter = new List<IClass>();

                _ClassesFilter.Clear();
                // The classes are copied into this list, so later changes to the source collection
                // are not seen by the filter.
                if (value != null)
                    foreach (var cls in value)
                        _ClassesFilter.Add(cls);
            }
        }

        protected ISubject _SubjectFilter;
        public ISubject SubjectFilter
        {
            get { return _SubjectFilter; }
            set { _SubjectFilter = value; }
        }

        protected ISubstitution _Substitution;
        public ISubstitution Substitution
        {
            protected get { return _Substitution; }
            set
            {
                // The substitution must not be null: reading Classes from null throws a
                // NullReferenceException after _Substitution has already been stored.
                _Substitution = value;
                ClassesFilter = _Substitution.Classes;
                SubjectFilter = _Substitution.Subject;
            }
        }

        protected IEvent _Event;
        public IEvent Event
        {
            protected get { return _Event; }
            set
            {
                // Same rules as Substitution; setting Event after Substitution replaces both
                // filters, and the reverse is also true.
                _Event = value;
                ClassesFilter = _Event.Classes;
                SubjectFilter = _Event.Subject;
            }
        }

        public ComboBoxStudentGroupItemProvider(IStudentGroup aStudentGroup)
        {
            _sg = new List<StudentGroupItem>();
            // All filter state starts as null, so a new provider returns every student group until
            // a filter is set.
            _Substitution = null;
            _Event = null;
            _ClassesFilter = null;
            _SubjectFilter = null;
            var newItem = new StudentGroupItem();
            newItem.Name = aStudentGroup.Name;
            newItem.LongName = aStudentGroup.LongName;
            newItem.BackColor = aStudentGroup.BackColor;
            newItem.ForeColor = aStudentGroup.ForeColor;
            newItem.SetOrigin(aStudentGroup);
            newItem.SortKey = aStudentGroup.SortKey;
            newItem.TypeKey = CooleComboBoxItemTypeEnum.TypeStudentGroup;
            _sg.Add(newItem);
        }

        public ComboBoxStudentGroupItemProvider(IEnumerable<IStudentGroup> studentgroups)
        {
            _sg = new List<StudentGroupItem>();
            _Substitution = null;
            _Event = null;
            _ClassesFilter = null;
            _SubjectFilter = null;
            foreach (IStudentGroup aStudentGroup in studentgroups)
            {
                var newItem = new StudentGroupItem();
                newItem.Name = aStudentGroup.Name;
                newItem.LongName = aStudentGroup.LongName;
                newItem.BackColor = aStudentGroup.BackColor;
                newItem.ForeColor = aStudentGroup.ForeColor;
                newItem.SetOrigin(aStudentGroup);
                newItem.SortKey = aStudentGroup.SortKey;
                newItem.TypeKey = CooleComboBoxItemTypeEnum.TypeStudentGroup;
                _sg.Add(newItem);
            }
        }

        IEnumerable<IComboBoxItem> IComboBoxItemProvider.Items
        {
            get 
            {
                // If only one filter is set, the other reaches Matches as null. Where is deferred,
                // so the filters are read again each time the result is enumerated, and a filter
                // set after Items was fetched changes what that result yields.
                if (ClassesFilter == null && SubjectFilter == null)
                    return _sg;
                else
                    return _sg.Where(sg => sg.Matches(ClassesFilter, SubjectFilter));
            }
        }
    }
}
