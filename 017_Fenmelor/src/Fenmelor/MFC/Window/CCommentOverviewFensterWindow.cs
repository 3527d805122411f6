/*
 * Declares a window type that adds nothing beyond its CFensterWindow base.
 */
namespace Fenmelor.MFC.Window
{
    public class CCommentOverviewFensterWindow : CFensterWindow
    {
        public CCommentOverviewFensterWindow()
        {

        }
    }
}
