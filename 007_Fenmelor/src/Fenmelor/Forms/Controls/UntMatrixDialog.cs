using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fenmelor.DataModel;
using Fenmelor.Lingua;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// The lesson dialog of one matrix cell: the row and column elements stay fixed, the third
    /// element (teacher, class or subject, as the cell shows) is picked from the given elements and
    /// the weekly periods are entered. For an existing lesson it starts from that lesson's element
    /// and periods.
    /// </summary>
    public class UntMatrixDialog : UntisDialog
    {
        private readonly IElement m_rowElement;
        private readonly IElement m_columnElement;
        private readonly System.Windows.Forms.ComboBox m_elementComboBox;
        private readonly NumericUpDown m_weeklyPeriods;

        public UntMatrixDialog(IElement rowElement, IElement columnElement, IElement[] elements, ILesson lesson)
        {
            m_rowElement = rowElement;
            m_columnElement = columnElement;
            Text = string.Join(" / ", new[] { rowElement, columnElement }.Where(element => element != null).Select(element => element.Name));
            ClientSize = new Size(240, 110);

            m_elementComboBox = new System.Windows.Forms.ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 12), Width = 216 };
            m_elementComboBox.Format += (sender, e) => e.Value = ((IElement)e.ListItem).Name;
            m_elementComboBox.Items.AddRange(elements);
            var periodsLabel = new Label { Text = LingNet.Instance.Txt(1000), Location = new Point(12, 44), AutoSize = true };
            m_weeklyPeriods = new NumericUpDown { Location = new Point(148, 42), Width = 80, Maximum = 99 };
            Controls.AddRange(new Control[] { m_elementComboBox, periodsLabel, m_weeklyPeriods });

            if (lesson != null)
            {
                m_elementComboBox.SelectedItem = elements.FirstOrDefault(element => element == lesson.Subject || lesson.SchedulableResources.Contains(element as ISchedulableResource));
                m_weeklyPeriods.Value = lesson.WeeklyPeriods;
            }
            else if (elements.Length > 0)
            {
                m_elementComboBox.SelectedIndex = 0;
            }
            PlaceOkCancelButtons();
        }

        /// <summary>
        /// The element picked for the cell, null when none is picked.
        /// </summary>
        public IElement SelectedElement
        {
            get { return m_elementComboBox.SelectedItem as IElement; }
        }

        public decimal WeeklyPeriods
        {
            get { return m_weeklyPeriods.Value; }
        }

        /// <summary>
        /// Class, teacher and subject of the lesson come from the row, the column and the picked
        /// element, whichever is of that kind.
        /// </summary>
        public IClass Class
        {
            get { return GetElement<IClass>(); }
        }

        public ITeacher Teacher
        {
            get { return GetElement<ITeacher>(); }
        }

        public ISubject Subject
        {
            get { return GetElement<ISubject>(); }
        }

        private T GetElement<T>() where T : class, IElement
        {
            return new[] { m_rowElement, m_columnElement, SelectedElement }.OfType<T>().FirstOrDefault();
        }
    }
}
