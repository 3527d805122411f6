using System.Collections;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The style of a button in a multi-button cell, as the native grid gives it (kept per button in the
/// control's style store).
/// </summary>
public enum PelratroGridMultiButtonStyle
{
}

public partial class CPelratroGridC1FlexMultiButtonControl
{
    public unsafe CPelratroGridC1FlexMultiButtonControl()
    {
        m_arButtons = new ArrayList();
        m_arCaptions = new ArrayList();
        m_arBackColors = new ArrayList();
        m_arTextColors = new ArrayList();
        // The button styles are kept in a native CDWordArray (20 bytes), parallel to the buttons.
        m_arStyles = (CDWordArray*)Module1.@new(20u);
    }

    /// <summary>
    /// Gives the button its back and text colours; its style is kept in the style store.
    /// </summary>
    public void SetButtonStyle(int iButton, PelratroGridMultiButtonStyle style)
    {
        Button button = (Button)m_arButtons[iButton];
        button.BackColor = (Color)m_arBackColors[iButton];
        button.ForeColor = (Color)m_arTextColors[iButton];
    }
}
