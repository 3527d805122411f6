using System;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// A row of a combo box's drop-down list was clicked: its text, its item (the newer list sets
    /// Item, the older one Element) and the row control.
    /// </summary>
    public class ItemClickedEventArgs : EventArgs
    {
        public string Text { get; set; }
        public IComboBoxItem Item { get; set; }
        public IComboBoxItem Element { get; set; }
        public PictureRichTextBox PictureRichTextBox { get; set; }
    }

    /// <summary>
    /// A row of a combo box's drop-down list was double-clicked.
    /// </summary>
    public class ItemDoubleClickedEventArgs : EventArgs
    {
        public string Text { get; set; }
        public IComboBoxItem Element { get; set; }
        public PictureRichTextBox PictureRichTextBox { get; set; }
    }
}
