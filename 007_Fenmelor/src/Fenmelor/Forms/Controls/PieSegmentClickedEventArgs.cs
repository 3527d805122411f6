/*
 * Event arguments carrying a string array, kept in a static field that every instance shares.
 */
using System;

namespace Fenmelor.Forms.Controls
{
    public class PieSegmentClickedEventArgs : EventArgs
    {
        protected static string[] m_str;
        public String[] str
        {
            get { return m_str; }
            set { m_str = value; }
        }
    }
}
