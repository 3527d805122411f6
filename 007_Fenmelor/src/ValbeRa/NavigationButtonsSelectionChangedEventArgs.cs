/*
 * Event data whose tab page index sits in one static field shared by all instances.
 */
using System;

namespace ValbeRa
{
    public class NavigationButtonsSelectionChangedEventArgs : EventArgs
    {
        protected static int m_tabPageIndex = 0;

        public int tabPageIndex 
        {
            get { return m_tabPageIndex; }
            set { m_tabPageIndex = value; }
        }
    }
}
