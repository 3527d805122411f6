/*
 * Lays out a column of optional print-option checkboxes and a headline button, all hidden by the
 * designer. The constructor replaces their placeholder captions with strings from Lingua.LingNet,
 * and the TXT methods let callers set any caption later. ArrangeItems then restacks whatever has
 * been made visible and resizes the control to fit.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Fenmelor.Forms.Controls {
    public partial class PrintSettingsMiscView : UserControl {
        public PrintSettingsMiscView() {
            InitializeComponent();

            // The designer captions starting with $ are placeholders; each is overwritten with a
            // string looked up by a numeric id pair.
            TXTCheckHeaderPerElem(Lingua.LingNet.Instance.Txt(9012, 2));
            TXTCheckPagePerElement(Lingua.LingNet.Instance.Txt(9012, 1));
            TXTCheckBalance(Lingua.LingNet.Instance.Txt(11306, 6));
            TXTCheckLessonsOfElement(Lingua.LingNet.Instance.Txt(61632, 1));
            TXTCheckMergeLessons(Lingua.LingNet.Instance.Txt(10293, 1));
            TXTCheckReductions(Lingua.LingNet.Instance.Txt(23400, 2));
            TXTCheckWithoutInterruptions(Lingua.LingNet.Instance.Txt(61880, 1));
            TXTBtnHeadline(Lingua.LingNet.Instance.Txt(1021, 2));
            TXTCheckCombinedClasses( Lingua.LingNet.Instance.Txt( 50207, 1 ) );
        }

        #region txt texts
        public void TXTCheckHeaderPerElem(string Text) {
            CheckHeaderPerElem.Text = Text;
        }
        public void TXTCheckPagePerElement(string Text) {
            CheckPagePerElement.Text = Text;
        }
        public void TXTCheckBalance(string Text) {
            CheckBalance.Text = Text;
        }
        public void TXTCheckLessonsOfElement(string Text) {
            CheckLessonsOfElement.Text = Text;
        }
        public void TXTCheckMergeLessons(string Text) {
            CheckMergeLessons.Text = Text;
        }
        public void TXTCheckReductions(string Text) {
            CheckReductions.Text = Text;
        }
        public void TXTCheckWithoutInterruptions(string Text) {
            CheckWithoutInterruptions.Text = Text;
        }
        public void TXTBtnHeadline(string Text) {
            BtnHeadline.Text = Text;
        }
        public void TXTCheckCombinedClasses(string Text) {
            CheckCombinedClasses.Text = Text;
        }
        #endregion

        /// <summary>
        /// Stacks the visible entries top-down in array order at x=3 with 3 pixel gaps, ignoring
        /// their designer positions; hidden ones take no space, so visibility must be set before
        /// calling.
        /// </summary>
        public void ArrangeItems() {
            // arrange Items

            var controlsToarrange = new Control[] {
                CheckHeaderPerElem,
                CheckPagePerElement, 
                CheckBalance, 
                CheckLessonsOfElement, 
                CheckMergeLessons, 
                CheckReductions, 
                CheckWithoutInterruptions,
                CheckCombinedClasses };

            // Example: with only CheckPagePerElement (17 high) and CheckReductions (21 high)
            // visible, they go to y=3 and y=23, and y ends at 47.
            int y = 3;
            for (int i = 0; i < controlsToarrange.Count(); i++) {
                var chk = controlsToarrange[i];
                if (!chk.Visible)
                    continue;
                chk.Location = new Point(3, y);
                y += chk.Height + 3;
            }

            // arrange button if visible
            if (BtnHeadline.Visible) {
                // BtnHeadline is not in the array, so it always goes below the last visible
                // checkbox.
                BtnHeadline.Location = new Point(3, y);
            }

            // resize whole grp according to items
            var width = Size.Width;
            // The 23 pixels make room for the button whether or not it is shown, and the width is
            // kept. In the example above the height becomes 70.
            var height = y + 23;
            Size = new Size( width, height );
        }
    }
}
