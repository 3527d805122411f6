using System;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// Given for an event when the use clicks on a link.
    /// </summary>
    public class ReductionFormLinkClickedEventArgs : EventArgs
    {
        /// <summary>
        /// Which link has been clicked?
        /// </summary>
        public ReductionFormLinkClickedEnum LinkClicked { get; set; }

        /// <summary>
        ///Constructor.
        /// </summary>
        /// <param name="linkClicked">Which link has been clicked?</param>
        public ReductionFormLinkClickedEventArgs(ReductionFormLinkClickedEnum linkClicked)
        {
            // Tells a handler whether the lesson link or the target link raised the event.
            LinkClicked = linkClicked;
        }
    }
}
