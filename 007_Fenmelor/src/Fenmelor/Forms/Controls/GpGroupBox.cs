/*
 * A group box that adds only a public data field reference and mouse-down coordinates, which start
 * at 0.
 */
using System.Windows.Forms;

using Fenmelor.PseudoDataModel;

namespace Fenmelor.Forms.Controls
{
    public class GpGroupBox : GroupBox
    {
        #region SETTERS AND GETTERS

        public int iMouseDownPosX
        {
            get;
            set;
        }

        public int iMouseDownPosY
        {
            get;
            set;
        }
        #endregion
        public IDataField m_Data;

        public GpGroupBox() : base()
        {
            iMouseDownPosX = 0;
            iMouseDownPosY = 0;
        }
    }
}
