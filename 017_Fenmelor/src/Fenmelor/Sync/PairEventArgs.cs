/*
 * Carries the matched base and import Pair that Engine raises through its NewPair event.
 */
using System;

namespace Fenmelor.Sync
{
    public class PairEventArgs : EventArgs
    {
        protected Pair m_pPair;

        public PairEventArgs(Pair pPair)
        {
            m_pPair = pPair;
        }

        public Pair Pair
        {
            get { return m_pPair; }
            set { m_pPair = value; }
        }
    }
}
