/*
 * Adapts lesson time schemes into combo box items: each scheme's names, colors and sort key are
 * copied into a new item that also records the scheme through SetOrigin. Both constructors fill
 * the list once, and Items hands out the whole list with no filter.
 */
using System.Collections.Generic;
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    public class ComboBoxLessonTimeSchemeItemProvider : IComboBoxItemProvider
    {
        private readonly List<LessonTimeSchemeItem> _lessonTimeScheme;

        public ComboBoxLessonTimeSchemeItemProvider(ILessonTimeScheme aLessonTimeScheme)
        {
            // After this constructor the list holds exactly one item.
            _lessonTimeScheme = new List<LessonTimeSchemeItem>();
            var newItem = new LessonTimeSchemeItem();
            newItem.Name = aLessonTimeScheme.Name;
            newItem.LongName = aLessonTimeScheme.LongName;
            newItem.BackColor = aLessonTimeScheme.BackColor;
            newItem.ForeColor = aLessonTimeScheme.ForeColor;
            newItem.SetOrigin(aLessonTimeScheme);
            newItem.SortKey = aLessonTimeScheme.SortKey;
            // Both constructors stamp the same TypeKey, so every item from this provider carries
            // it.
            newItem.TypeKey = CooleComboBoxItemTypeEnum.TypeLessonTimeScheme;
            _lessonTimeScheme.Add(newItem);
        }

        public ComboBoxLessonTimeSchemeItemProvider(IEnumerable<ILessonTimeScheme> lessonTimeSchemes)
        {
            _lessonTimeScheme = new List<LessonTimeSchemeItem>();
            // Each scheme becomes one item in enumeration order; an empty sequence gives an empty
            // list, and a null sequence throws a NullReferenceException at the foreach.
            foreach (ILessonTimeScheme aLessonTimeScheme in lessonTimeSchemes)
            {
                var newItem = new LessonTimeSchemeItem();
                newItem.Name = aLessonTimeScheme.Name;
                newItem.LongName = aLessonTimeScheme.LongName;
                newItem.BackColor = aLessonTimeScheme.BackColor;
                newItem.ForeColor = aLessonTimeScheme.ForeColor;
                newItem.SetOrigin(aLessonTimeScheme);
                newItem.SortKey = aLessonTimeScheme.SortKey;
                newItem.TypeKey = CooleComboBoxItemTypeEnum.TypeLessonTimeScheme;
                _lessonTimeScheme.Add(newItem);
            }
        }

        /// <summary>
        /// Explicit interface member that returns the internal list itself rather than a copy.
        /// </summary>
        IEnumerable<IComboBoxItem> IComboBoxItemProvider.Items
        {
            get { return _lessonTimeScheme; }
        }
    }
}
