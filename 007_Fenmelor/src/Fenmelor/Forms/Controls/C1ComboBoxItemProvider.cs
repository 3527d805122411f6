/*
 * Turns data-model objects into combo box entries. Each provider class takes either a single
 * source object or a sequence of them, copies the display fields (name, long name, colors, sort
 * key) into a matching item type, passes the source to SetOrigin and tags the item with a type
 * key. The items are built into a private list when the provider is constructed, so later changes
 * to the source sequence do not show up. Callers reach the items only through the explicitly
 * implemented IComboBoxItemProvider.Items, which hands out that list as
 * IEnumerable<IComboBoxItem>.
 */
using System.Collections.Generic;
using System.Linq;
using C1.Win.C1SuperTooltip;
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// Wraps lesson sequences. Unlike the other providers, it copies no long name or colors from
    /// the source: LongName is set to empty and every item is drawn black on white.
    /// </summary>
    public class ComboBoxLessonSequenceItemProvider : IComboBoxItemProvider
    {
        /// <summary>
        /// Declared as IEnumerable but holds a List, which the constructors cast back in order to
        /// add items. The field has to keep holding a List for those casts to succeed.
        /// </summary>
        private IEnumerable<LessonSequenceItem> _lessonSequence;

        /// <summary>
        /// Single-object form: the resulting list holds exactly one entry built from
        /// aLessonSequence.
        /// </summary>
        public ComboBoxLessonSequenceItemProvider(ILessonSequence aLessonSequence)
        {
            _lessonSequence = new List<LessonSequenceItem>();
            var item = new LessonSequenceItem();
            item.Name = aLessonSequence.Name;
            item.LongName = "";
            item.BackColor = System.Drawing.Color.White;
            item.ForeColor = System.Drawing.Color.Black;
            item.SetOrigin(aLessonSequence);
            item.SortKey = aLessonSequence.SortKey;
            item.TypeKey = CooleComboBoxItemTypeEnum.TypeLessonSequence;
            ((List<LessonSequenceItem>)_lessonSequence).Add(item);
        }

        /// <summary>
        /// Enumerates lessonSequences once and produces one item per element, in source order. An
        /// empty sequence gives a provider with no items.
        /// </summary>
        public ComboBoxLessonSequenceItemProvider(IEnumerable<ILessonSequence> lessonSequences)
        {
            _lessonSequence = new List<LessonSequenceItem>();
            foreach (var lessonSequence in lessonSequences)
            {
                var item = new LessonSequenceItem();
                item.Name = lessonSequence.Name;
                item.LongName = "";
                item.BackColor = System.Drawing.Color.White;
                item.ForeColor = System.Drawing.Color.Black;
                item.SetOrigin(lessonSequence);
                item.SortKey = lessonSequence.SortKey;
                item.TypeKey = CooleComboBoxItemTypeEnum.TypeLessonSequence;
                ((List<LessonSequenceItem>)_lessonSequence).Add(item);
            }
        }

        /// <summary>
        /// Explicit interface implementation, so Items is visible only through an
        /// IComboBoxItemProvider reference. Returning the typed List works because
        /// IEnumerable&lt;T&gt; is covariant and the item type is an IComboBoxItem.
        /// </summary>
        IEnumerable<IComboBoxItem> IComboBoxItemProvider.Items
        {
            get { return _lessonSequence; }
        }
    }
    /// <summary>
    /// Absence reason items take name, long name, colors and sort key straight from the source. The
    /// two constructors differ only in building one item or one per element.
    /// </summary>
    public class ComboBoxAbsenceReasonItemProvider : IComboBoxItemProvider
    {
        private IEnumerable<AbsenceReasonItem> _absenceReason;

        public ComboBoxAbsenceReasonItemProvider(IAbsenceReason aAbsenceReason)
        {
            _absenceReason = new List<AbsenceReasonItem>();
            var item = new AbsenceReasonItem();
            item.Name = aAbsenceReason.Name;
            item.LongName = aAbsenceReason.LongName;
            item.BackColor = aAbsenceReason.BackColor;
            item.ForeColor = aAbsenceReason.ForeColor;
            item.SetOrigin(aAbsenceReason);
            item.SortKey = aAbsenceReason.SortKey;
            item.TypeKey = CooleComboBoxItemTypeEnum.TypeAbsenceReason;
            ((List<AbsenceReasonItem>)_absenceReason).Add(item);
        }

        public ComboBoxAbsenceReasonItemProvider(IEnumerable<IAbsenceReason> absenceReasons)
        {
            _absenceReason = new List<AbsenceReasonItem>();
            foreach (var absenceReason in absenceReasons)
            {
                var item = new AbsenceReasonItem();
                item.Name = absenceReason.Name;
                item.LongName = absenceReason.LongName;
                item.BackColor = absenceReason.BackColor;
                item.ForeColor = absenceReason.ForeColor;
                item.SetOrigin(absenceReason);
                item.SortKey = absenceReason.SortKey;
                item.TypeKey = CooleComboBoxItemTypeEnum.TypeAbsenceReason;
                ((List<AbsenceReasonItem>)_absenceReason).Add(item);
            }
        }

        IEnumerable<IComboBoxItem> IComboBoxItemProvider.Items
        {
            get { return _absenceReason; }
        }
    }
    /// <summary>
    /// Description items are filled the same way as absence reasons, tagged TypeDescription.
    /// </summary>
    public class ComboBoxDescriptionItemProvider : IComboBoxItemProvider
    {
        private IEnumerable<DescriptionItem> _description;

        public ComboBoxDescriptionItemProvider(IDescription aDescription)
        {
            _description = new List<DescriptionItem>();
            var item = new DescriptionItem();
            item.Name = aDescription.Name;
            item.LongName = aDescription.LongName;
            item.BackColor = aDescription.BackColor;
            item.ForeColor = aDescription.ForeColor;
            item.SetOrigin(aDescription);
            item.SortKey = aDescription.SortKey;
            item.TypeKey = CooleComboBoxItemTypeEnum.TypeDescription;
            ((List<DescriptionItem>)_description).Add(item);
        }

        public ComboBoxDescriptionItemProvider(IEnumerable<IDescription> descriptions)
        {
            _description = new List<DescriptionItem>();
            foreach (var description in descriptions)
            {
                var item = new DescriptionItem();
                item.Name = description.Name;
                item.LongName = description.LongName;
                item.BackColor = description.BackColor;
                item.ForeColor = description.ForeColor;
                item.SetOrigin(description);
                item.SortKey = description.SortKey;
                item.TypeKey = CooleComboBoxItemTypeEnum.TypeDescription;
                ((List<DescriptionItem>)_description).Add(item);
            }
        }

        IEnumerable<IComboBoxItem> IComboBoxItemProvider.Items
        {
            get { return _description; }
        }
    }
    /// <summary>
    /// Reduction reason items copy the same five display fields and are tagged TypeReductionReason.
    /// </summary>
    public class ComboBoxReductionReasonItemProvider : IComboBoxItemProvider
    {
        private IEnumerable<ReductionReasonItem> _reductionReason;

        public ComboBoxReductionReasonItemProvider(IReductionReason aReductionReason)
        {
            _reductionReason = new List<ReductionReasonItem>();
            var item = new ReductionReasonItem();
            item.Name = aReductionReason.Name;
            item.LongName = aReductionReason.LongName;
            item.BackColor = aReductionReason.BackColor;
            item.ForeColor = aReductionReason.ForeColor;
            item.SetOrigin(aReductionReason);
            item.SortKey = aReductionReason.SortKey;
            item.TypeKey = CooleComboBoxItemTypeEnum.TypeReductionReason;
            ((List<ReductionReasonItem>)_reductionReason).Add(item);
        }

        public ComboBoxReductionReasonItemProvider(IEnumerable<IReductionReason> reductionReasons)
        {
            _reductionReason = new List<ReductionReasonItem>();
            foreach (var reductionReason in reductionReasons)
            {
                var item = new ReductionReasonItem();
                item.Name = reductionReason.Name;
                item.LongName = reductionReason.LongName;
                item.BackColor = reductionReason.BackColor;
                item.ForeColor = reductionReason.ForeColor;
                item.SetOrigin(reductionReason);
                item.SortKey = reductionReason.SortKey;
                item.TypeKey = CooleComboBoxItemTypeEnum.TypeReductionReason;
                ((List<ReductionReasonItem>)_reductionReason).Add(item);
            }
        }

        IEnumerable<IComboBoxItem> IComboBoxItemProvider.Items
        {
            get { return _reductionReason; }
        }
    }
    /// <summary>
    /// Lesson items use the scheduling unit's Id as both the displayed Name and the SortKey.
    /// LongName is composed from related classes, teacher and subject, and the single and sequence
    /// constructors build that text in different formats.
    /// </summary>
    public class ComboBoxLessonItemProvider : IComboBoxItemProvider
    {
        private IEnumerable<LessonItem> _lessons;

        public ComboBoxLessonItemProvider(ISchedulingUnit aLesson)
        {
            _lessons = new List<LessonItem>();
            var item = new LessonItem();
            item.Name = aLesson.Id.ToString();

            var klassenList = "";
            // Only the first class is used here. With no class and no teacher the long name is
            // just ", "; with class 7b and teacher T1 it is "7b, T1".
            if (aLesson.GetClasses().FirstOrDefault() != null)
            {
                klassenList = aLesson.GetClasses().FirstOrDefault().Name;
            }

            var teacherName = "";
            if (aLesson.GetTeacher() != null)
            {
                teacherName = aLesson.GetTeacher().Name;
            }

            item.LongName = klassenList + ", " + teacherName;
            item.BackColor = aLesson.BackColor;
            item.ForeColor = aLesson.ForeColor;
            item.SetOrigin(aLesson);
            item.SortKey = aLesson.Id;
            item.TypeKey = CooleComboBoxItemTypeEnum.TypeLesson;
            // A unit with more than one entry in LessonTTCollection is flagged as associated with
            // a coupling; zero or one entry leaves the flag false.
            if (aLesson.LessonTTCollection.Count() > 1)
            {
                item.IsAssociatedWithCoupling = true;
            }
            else
            {
                item.IsAssociatedWithCoupling = false;
            }
            ((List<LessonItem>)_lessons).Add(item);
        }

        public ComboBoxLessonItemProvider(IEnumerable<ISchedulingUnit> lessons)
        {
            _lessons = new List<LessonItem>();
            // These are declared outside the loop but reset at the top of each pass, so one
            // lesson's teacher, classes or subject never carry over into the next item.
            var ws = "";
            var teacherName = "";
            var klassenList = "";
            var subjName = "";
            foreach (var lesson in lessons)
            {
                var item = new LessonItem();
                item.Name = lesson.Id.ToString();
                teacherName = "";
                klassenList = "";
                subjName = "";

                if (lesson.GetTeacher() != null)
                {
                    teacherName = lesson.GetTeacher().Name;
                }

                // b marks the first class, so the separator goes only between names: classes 1a
                // and 1b become "1a, 1b". The FirstOrDefault check skips the loop when there are
                // no classes, leaving klassenList empty.
                var b = true;
                if (lesson.GetClasses().FirstOrDefault() != null)
                {
                    foreach (var c in lesson.GetClasses())
                    {
                        if (b)
                        {
                            b = false;
                            klassenList = c.Name;
                        }
                        else
                        {
                            klassenList = klassenList + ", " + c.Name;
                        }
                    }
                }

                // Only the first subject is shown; any further subjects are not used.
                var subj = lesson.GetSubjects().FirstOrDefault();
                if (subj != null)
                {
                    subjName = subj.Name;
                }

                ws = lesson.WeeklyPeriods.ToString();
                // Example: 4 weekly periods, teacher T1, classes 1a and 1b, and subject M give
                // "Wst.: 4 T1 1a, 1b M". A missing part leaves its surrounding spaces in place.
                item.LongName = "Wst.: " + ws + " " + teacherName + " " + klassenList + " " + subjName;
                item.BackColor = lesson.BackColor;
                item.ForeColor = lesson.ForeColor;
                item.SetOrigin(lesson);
                item.SortKey = lesson.Id;
                item.TypeKey = CooleComboBoxItemTypeEnum.TypeLesson;
                if (lesson.LessonTTCollection.Count() > 1)
                {
                    item.IsAssociatedWithCoupling = true;
                }
                else
                {
                    item.IsAssociatedWithCoupling = false;
                }
                ((List<LessonItem>)_lessons).Add(item);
            }
        }

        IEnumerable<IComboBoxItem> IComboBoxItemProvider.Items
        {
            get { return _lessons; }
        }
    }
    /// <summary>
    /// Timetable element filters are shown with the same fields as descriptions, tagged
    /// TypeTimetableElementFilter.
    /// </summary>
    public class ComboBoxTTElementFilterItemProvider : IComboBoxItemProvider
    {
        private IEnumerable<TTElementFilterItem> _ttElementFilter;

        public ComboBoxTTElementFilterItemProvider(ITTElementFilter aTTElementFilter)
        {
            _ttElementFilter = new List<TTElementFilterItem>();
            var item = new TTElementFilterItem();
            item.Name = aTTElementFilter.Name;
            item.LongName = aTTElementFilter.LongName;
            item.BackColor = aTTElementFilter.BackColor;
            item.ForeColor = aTTElementFilter.ForeColor;
            item.SetOrigin(aTTElementFilter);
            item.SortKey = aTTElementFilter.SortKey;
            item.TypeKey = CooleComboBoxItemTypeEnum.TypeTimetableElementFilter;
            ((List<TTElementFilterItem>)_ttElementFilter).Add(item);
        }

        public ComboBoxTTElementFilterItemProvider(IEnumerable<ITTElementFilter> aTTElementFilters)
        {
            _ttElementFilter = new List<TTElementFilterItem>();
            foreach (var ttElementFilter in aTTElementFilters)
            {
                // Each filter is read through IDescription, so every element must also implement
                // IDescription or this cast throws InvalidCastException. SetOrigin receives that
                // same object.
                var timetableElementFilter = (IDescription)ttElementFilter;
                var item = new TTElementFilterItem();
                item.Name = timetableElementFilter.Name;
                item.LongName = timetableElementFilter.LongName;
                item.BackColor = timetableElementFilter.BackColor;
                item.ForeColor = timetableElementFilter.ForeColor;
                item.SetOrigin(timetableElementFilter);
                item.SortKey = timetableElementFilter.SortKey;
                item.TypeKey = CooleComboBoxItemTypeEnum.TypeTimetableElementFilter;
                ((List<TTElementFilterItem>)_ttElementFilter).Add(item);
            }
        }

        IEnumerable<IComboBoxItem> IComboBoxItemProvider.Items
        {
            get { return _ttElementFilter; }
        }
    }

}
