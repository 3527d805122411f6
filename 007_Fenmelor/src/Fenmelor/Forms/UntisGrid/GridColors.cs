namespace Fenmelor.Forms.UntisGrid
{
    /// <summary>
    /// Colours of grid cells in the program's theme (ColorStore, after Init).
    /// </summary>
    public class GridColors
    {
        /// <summary>
        /// Header cells take the theme background, tracked headers the light and the gradient the
        /// dark theme colour; selected cells and rows take the highlight colour.
        /// </summary>
        public void ApplyToGridAppearance(UntisGridAppearance appearance)
        {
            appearance.FixedColumnBackgroundColor = ColorStore.ThemeBkColor;
            appearance.UseFixedColumnBackgroundColor = true;
            appearance.TrackColor = ColorStore.ThemeBkColorHell;
            appearance.UseTrackColor = true;
            appearance.ThemeColor = ColorStore.ThemeBkColorDark;
            appearance.SelectedCellBackgroundColor = ColorStore.ThemeHighlightedColor;
            appearance.SelectedRowBackgroundColor = ColorStore.ThemeHighlightedColor;
        }
    }
}
