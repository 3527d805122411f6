/*
 * Holds the display options for comparing two lesson matrices: the two colours, the styles used to
 * mark differing cells, and whether rows and columns without differences are hidden.
 */
namespace Fenmelor.Forms.Controls
{
    public class LessonMatrixCompareSettings
    {
        public System.Drawing.Color Color1 { get; set; }

        public System.Drawing.Color Color2 { get; set; }

        public bool DifferencesInBold { get; set; }

        public bool DifferencesInRed { get; set; }

        public bool DifferencesItalics { get; set; }

        public bool DifferencesUnderline { get; set; }

        public bool DifferencesExclamation { get; set; }

        public bool MarkBackground { get; set; }

        public bool ShowOnlyDifferentRows { get; set; }

        public bool ShowOnlyDifferentCols { get; set; }

        /// <summary>
        /// By default, differences show in bold on a marked background. All rows and columns stay
        /// visible, and the colours start as green and red.
        /// </summary>
        public LessonMatrixCompareSettings()
        {
            this.Color1 = System.Drawing.Color.Green;
            this.Color2 = System.Drawing.Color.Red;
            this.DifferencesInBold = true;
            this.DifferencesInRed = false;
            this.DifferencesItalics =  false;
            this.DifferencesUnderline = false;
            this.DifferencesExclamation = false;
            this.MarkBackground = true;
            this.ShowOnlyDifferentRows = false;
            this.ShowOnlyDifferentCols = false;
        }
    }
}
