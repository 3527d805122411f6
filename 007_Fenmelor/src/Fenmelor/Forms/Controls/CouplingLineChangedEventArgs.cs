using System;
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// Event wird ausgelöst, wenn sich eine Kopplung in der Grid-Zeile ändert und 
    /// damit der körperliche Protoyp der Zeile neu geholt werden muss.
    /// </summary>
    public class CouplingLineChangedEventArgs:EventArgs 
    {
        public String NewValue { get; set; }
        /// <summary>
        /// The constructor does not set Info or NewValue. Info starts at the enum's default value
        /// and NewValue starts at null.
        /// </summary>
        public CouplingGridInfo.ColumnEnum Info { get; set; }
        public ILessonTT Coupling { get; set; }
        public CouplingLineChangedEventArgs(ILessonTT coupling)
        {
            this.Coupling = coupling;
        }
    }
}
