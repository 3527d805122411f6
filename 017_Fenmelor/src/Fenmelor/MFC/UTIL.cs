/*
 * Provides a grid window controller whose click and tool strip hooks do nothing, and a proxy that
 * forwards a combo box finished-edit event to a native dialog through Module1.adez.
 */
using Fenmelor.Forms.Controls.ComboBox;
using System.Windows.Forms;

namespace Fenmelor.MFC
{
    internal class IntegrationTestWindowController : Fenmelor.Forms.ISimpleGridWindowController
    {
        private Fenmelor.Forms.UntisGrid.UntisSimpleGrid m_grid;
        public virtual Fenmelor.Forms.UntisGrid.UntisSimpleGrid Grid { set => m_grid = value; }
        public virtual void OnClick(Fenmelor.Forms.UntisGrid.CellEventArgs e) { }
        public virtual void BuildToolStrip(ToolStrip toolStrip) { }
        public IntegrationTestWindowController() { }
    }
}

internal class coolecombobox_finishededit_event_proxy_1
{
    private unsafe CElementlisteDlg* m_pTarget;
    public unsafe coolecombobox_finishededit_event_proxy_1(CElementlisteDlg* pTarget)
    {
        m_pTarget = pTarget;
    }
    public unsafe void OnCooleComboBoxFinishEditFilter(object sender, CooleComboBoxFinishedEditEventArgs e)
    {
        // Sender and event args are ignored; only the pointer stored at construction is passed on.
        Module1.adez(m_pTarget);
    }
}
