using System.Drawing;

namespace Fenmelor.Forms.Controls
{
    public partial class RichTextBoxEx
    {
        /// <summary>
        /// An empty search string matches at the start, leaving an empty selection there.
        /// </summary>
        public new int Find(string str)
        {
            if (str.Length == 0)
            {
                Select(0, 0);
                return 0;
            }
            return base.Find(str);
        }

        /// <summary>
        /// A copy of the selection's font, which the caller may dispose.
        /// </summary>
        public new Font SelectionFont
        {
            get { return (Font)base.SelectionFont?.Clone(); }
            set { base.SelectionFont = value; }
        }
    }
}
