/*
 * Event data naming the coupling a proposal is requested for; only this class or a subclass can
 * set it.
 */
using System;
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    public class ProposalRequestedEventArgs:EventArgs
    {
        public ICoupling Coupling { get; protected set; }
        public ProposalRequestedEventArgs(ICoupling coupling)
        {
            this.Coupling = coupling;
        }
    }
}
