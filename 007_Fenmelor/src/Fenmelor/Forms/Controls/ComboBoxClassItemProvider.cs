/*
 * Wraps one or more class objects into ClassItem entries for a combo box and hands them out
 * through the IComboBoxItemProvider.Items property. Each constructor copies name, long name,
 * colors and sort key from the class, stores the class itself as the item's origin, and tags the
 * item as a class type. The two overloads that take slots also give every item the same slot
 * sequence. ClassItem's BackColor getter later checks that sequence and turns the item red when
 * the class is unavailable in any slot. The list is filled once at construction, and nothing in
 * this class changes it afterwards.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    public class ComboBoxClassItemProvider : IComboBoxItemProvider
    {
        #region private data

        /// <summary>
        /// Klasse, welche die ausgegebenen Elemente enthält
        /// </summary>
        private IEnumerable<ClassItem> _classes;

        #endregion

        #region Constructors

        /// <summary>
        /// erzeugt diese Klasse
        /// </summary>
        /// <param name="aclass"></param>
        public ComboBoxClassItemProvider(IClass aclass)
        {
            // _classes is declared as IEnumerable but is created as a List in every constructor,
            // so the cast to List on Add succeeds.
            _classes = new List<ClassItem>();
            ClassItem newClassItem = new ClassItem();
            newClassItem.Name = aclass.Name;
            newClassItem.LongName = aclass.LongName;
            // This value goes into ClassItem's own backing field; without slots the getter returns
            // it unchanged.
            newClassItem.BackColor = aclass.BackColor;
            newClassItem.ForeColor = aclass.ForeColor;
            // ClassItem.SetOrigin casts to IClass and keeps that reference, which is what
            // GetOrigin later returns.
            newClassItem.SetOrigin(aclass);
            newClassItem.SortKey = aclass.SortKey;
            newClassItem.TypeKey = CooleComboBoxItemTypeEnum.TypeClass;

            ((List<ClassItem>)_classes).Add(newClassItem);
        }

        /// <summary>
        /// erzeugt diese Klasse
        /// </summary>
        /// <param name="classes"></param>
        public ComboBoxClassItemProvider(IEnumerable<IClass> classes)
        {
            _classes = new List<ClassItem>();

            // Items keep the order the input sequence yields them; an empty sequence gives an
            // empty Items list.
            foreach (IClass cl in classes)
            {
                ClassItem newClassItem = new ClassItem();
                newClassItem.Name = cl.Name;
                newClassItem.LongName = cl.LongName;
                newClassItem.BackColor = cl.BackColor;
                newClassItem.ForeColor = cl.ForeColor;
                newClassItem.SetOrigin(cl);
                newClassItem.SortKey = cl.SortKey;
                newClassItem.TypeKey = CooleComboBoxItemTypeEnum.TypeClass;

                ((List<ClassItem>)_classes).Add(newClassItem);
            }
        }
        
        /// <summary>
        /// erzeugt diese Klasse
        /// </summary>
        /// <param name="aclass"></param>
        /// <param name="slots"></param>
        public ComboBoxClassItemProvider(IClass aclass, IEnumerable<ScheduleSlot> slots)
        {
            _classes = new List<ClassItem>();
            ClassItem newClassItem = new ClassItem();
            newClassItem.Name = aclass.Name;
            newClassItem.LongName = aclass.LongName;
            newClassItem.BackColor = aclass.BackColor;
            newClassItem.ForeColor = aclass.ForeColor;
            newClassItem.SetOrigin(aclass);
            newClassItem.SortKey = aclass.SortKey;
            newClassItem.TypeKey = CooleComboBoxItemTypeEnum.TypeClass;
            // The slot sequence is stored as given, not copied, so the availability check in
            // ClassItem.BackColor sees whatever the sequence yields at the moment the color is
            // read; passing null leaves the plain class color.
            newClassItem.SetScheduleSlots(slots);

            ((List<ClassItem>)_classes).Add(newClassItem);
        }

        /// <summary>
        /// erzeugt diese Klasse
        /// </summary>
        /// <param name="classes"></param>
        /// <param name="slots"></param>
        public ComboBoxClassItemProvider(IEnumerable<IClass> classes, IEnumerable<ScheduleSlot> slots)
        {
            _classes = new List<ClassItem>();

            foreach (IClass cl in classes)
            {
                ClassItem newClassItem = new ClassItem();
                newClassItem.Name = cl.Name;
                newClassItem.LongName = cl.LongName;
                newClassItem.BackColor = cl.BackColor;
                newClassItem.ForeColor = cl.ForeColor;
                newClassItem.SetOrigin(cl);
                newClassItem.SortKey = cl.SortKey;
                newClassItem.TypeKey = CooleComboBoxItemTypeEnum.TypeClass;
                // Every item shares the same slot sequence but checks its own class. For example,
                // with two classes and one slot, only the class that is unavailable in that slot
                // is shown red.
                newClassItem.SetScheduleSlots(slots);

                ((List<ClassItem>)_classes).Add(newClassItem);
            }
        }

        #endregion

        #region IComboBoxItemProvider Members
        /// <summary>
        /// gibt die Liste der erzeugten Objekte wieder
        /// </summary>
        IEnumerable<IComboBoxItem> IComboBoxItemProvider.Items
        {
            // Returns the stored list itself; IEnumerable<ClassItem> converts to
            // IEnumerable<IComboBoxItem> through covariance, because ClassItem derives from
            // ComboBoxItemDefault, which implements IComboBoxItem.
            get { return _classes; }
        }

        #endregion
    }
}
