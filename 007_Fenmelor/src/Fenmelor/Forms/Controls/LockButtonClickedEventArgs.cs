/*
 * Event data carrying one lock flag, set through the second constructor or later through the
 * property backed by a protected field.
 */
using System;

namespace Fenmelor.Forms.Controls
{
    public class LockButtonClickedEventArgs : EventArgs
    {
        protected bool m_locked;

        public bool locked
        {
            get { return m_locked; }
            set { m_locked = value; }
        }

        public LockButtonClickedEventArgs()
        {
        }

        public LockButtonClickedEventArgs(bool value)
        {
            locked = value;
        }
    }
}
