/*
 * Two flat buttons sit side by side, and every click goes through select. select ignores a click
 * on the current page, stores the new index, and recolours and re-weights both buttons through
 * markSelected before raising the event. The index starts at 0, so Statistik is marked from
 * construction. setColors stores the new colours and runs markSelected again, so the marking
 * survives a colour change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fenmelor.VtrStatistik
{
    /// <summary>
    /// The bar above the statistics: one button per tab page, the statistics views (index 0) and
    /// the reports (index 1). Choosing another page than the current one marks its button and
    /// raises NavigationButtonsSelectionChanged with its index.
    /// </summary>
    public class VtrStatistikNavigationButtons : UserControl
    {
        public delegate void NavigationButtonsSelectionChangedEventHandler(object sender, NavigationButtonsSelectionChangedEventArgs e);
        public event NavigationButtonsSelectionChangedEventHandler NavigationButtonsSelectionChanged;

        private readonly Button[] m_buttons = { new Button { Text = "Statistik" }, new Button { Text = "Berichte" } };
        private int m_selectedIndex;
        /// <summary>
        /// Both colours are white until setColors runs, so at first only the bold font marks the
        /// current button.
        /// </summary>
        private Color m_CBackColor = Color.White;
        private Color m_CSelectedTabColor = Color.White;

        public VtrStatistikNavigationButtons()
        {
            for (int i = 0; i < m_buttons.Length; i++)
            {
                // A copy per pass; a for loop's variable is shared, so without it every lambda
                // would see the final value 2.
                int index = i;
                m_buttons[i].FlatStyle = FlatStyle.Flat;
                // Buttons are 120 wide with a 122 step, so the second one starts at x 124.
                m_buttons[i].SetBounds(2 + i * 122, 2, 120, 26);
                m_buttons[i].Click += (sender, e) => select(index);
                Controls.Add(m_buttons[i]);
            }
            markSelected();
        }

        private void select(int index)
        {
            // A click on the current page raises no event.
            if (index == m_selectedIndex)
                return;
            m_selectedIndex = index;
            markSelected();
            NavigationButtonsSelectionChangedEventArgs args = new NavigationButtonsSelectionChangedEventArgs();
            args.tabPageIndex = index;
            if (NavigationButtonsSelectionChanged != null)
                NavigationButtonsSelectionChanged(this, args);
        }

        private void markSelected()
        {
            for (int i = 0; i < m_buttons.Length; i++)
            {
                m_buttons[i].BackColor = i == m_selectedIndex ? m_CSelectedTabColor : m_CBackColor;
                // The font is rebuilt from the control's font on each call, bold only at
                // m_selectedIndex.
                m_buttons[i].Font = new Font(Font, i == m_selectedIndex ? FontStyle.Bold : FontStyle.Regular);
            }
        }

        public void setColors(Color backColor, Color foreColor, Color selectedTabColor)
        {
            m_CBackColor = backColor;
            m_CSelectedTabColor = selectedTabColor;
            foreach (Button button in m_buttons)
                button.ForeColor = foreColor;
            markSelected();
        }
    }
}
