/*
 * A user control lays a row of flat border buttons side by side across its full width and draws
 * one-pixel separator lines in the gaps between them. Four parallel ArrayLists hold the buttons,
 * captions, back colors and text colors. A native CDWordArray pointer is passed to Module1
 * routines on add and remove. AddButton appends to all of these and RemoveButton removes at the
 * same index, so they stay aligned. Per-button data is a wrapped native object kept in the
 * button's Tag. The delegate setters attach a handler only to buttons that exist at that moment,
 * so buttons must be added first.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Fenmelor.Util;

public partial class CPelratroGridC1FlexMultiButtonControl : UserControl
{
    protected readonly ArrayList m_arButtons;
    protected readonly ArrayList m_arCaptions;
    protected readonly ArrayList m_arBackColors;
    protected readonly ArrayList m_arTextColors;
    protected CellStyle m_cellStyle;
    protected unsafe CDWordArray* m_arStyles;
    protected Color m_separatorColor;

    protected override void SetBoundsCore(
        int x,
        int y,
        int width,
        int height,
        BoundsSpecified specified)
    {
        // Each button gets width/count - 1 pixels, leaving a one-pixel gap after it for the
        // separator that OnPaint draws. Example: width 100 with 3 buttons gives 32 each, at x 0,
        // 33 and 66. With no buttons the loop does nothing and the layout is skipped.
        var x1 = 0;
        var num = width - 1;
        if (this.m_arButtons.Count > 0)
            num = width / this.m_arButtons.Count - 1;
        var enumerator = this.m_arButtons.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                ((Button)enumerator.Current).SetBounds(x1, 0, num, height, specified);
                x1 = num + x1 + 1;
            }
        }
        finally
        {
            if (enumerator is IDisposable disposable)
                disposable.Dispose();
        }

        // Integer division leaves a remainder, and the last button is widened to absorb it. In the
        // example the loop ends at x1 99, so num2 is 98 and the last button grows by 2 to width
        // 34.
        var num2 = x1 - 1;
        if (num2 != width && this.m_arButtons.Count > 0)
        {
            var button = (Button)this.m_arButtons[this.m_arButtons.Count - 1];
            var bounds = button.Bounds;
            bounds.Width = bounds.Width + (width - num2);
            button.Bounds = bounds;
        }

        base.SetBoundsCore(x, y, width, height, specified);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        // The loop starts at the second button and draws a vertical line at X - 1, in the gap left
        // by SetBoundsCore. Fewer than two buttons draws nothing.
        var num = 1;
        if (1 < this.m_arButtons.Count)
        {
            do
            {
                var arButton = (CPelratroGridC1FlexFlatBorderButton)this.m_arButtons[num];
                var bounds = arButton.Bounds;
                var num2 = bounds.X - 1;
                var bounds2 = arButton.Bounds;
                var num3 = bounds2.Y;
                bounds2 = arButton.Bounds;
                var height = bounds2.Height;
                var point = new Point(num2, num3);
                var point2 = new Point(num2, height + num3);
                var pen = new Pen(m_separatorColor);
                pen.Width = 1f;
                e.Graphics.DrawLine(pen, point, point2);
                pen.Dispose();
                ++num;
            } while (num < this.m_arButtons.Count);
        }
    }

    public unsafe void
        AddButton(string caption, Color backColor, Color textColor, PelratroGridMultiButtonStyle style)
    {
        var button = new CPelratroGridC1FlexFlatBorderButton();
        button.FlatStyle = FlatStyle.Flat;
        button.Text = caption;
        button.FlatAppearance.BorderSize = 0;
        var padding= new Padding(0);
        button.Padding = padding;
        button.Tag = null;
        // A button added after CellStyle is set takes its font here; earlier buttons get it from
        // the CellStyle setter.
        if (this.CellStyle != null)
            button.Font = CellStyle.Font;
        m_arButtons.Add(button);
        m_arCaptions.Add(caption);
        m_arBackColors.Add(backColor);
        m_arTextColors.Add(textColor);
        Module1.whk(m_arStyles, (int)style);
        // The button was just appended, so IndexOf returns the last index.
        SetButtonStyle(this.m_arButtons.IndexOf(button), style);
        Controls.Add(button);
    }

    public unsafe CObject* GetButtonData(int iButton)
    {
        // Tag stays null until SetButtonData runs, so this returns null for a button without data.
        var tag = (ObjectWrapper)((Button)this.m_arButtons[iButton]).Tag;
        if (tag == null)
            return null;
        return tag.NativeObject;
    }

    public int GetSize() => this.m_arButtons.Count;

    public int IndexOf(object o)
    {
        var arButton = (Button)o;
        // The cast throws for a non-Button argument; a Button that is not in the list yields -1.
        return this.m_arButtons.IndexOf(arButton);
    }

    public unsafe void RemoveButton(int iButton)
    {
        var arButton = (Button)this.m_arButtons[iButton];
        Controls.Remove(arButton);
        this.m_arButtons.RemoveAt(iButton);
        this.m_arCaptions.RemoveAt(iButton);
        this.m_arBackColors.RemoveAt(iButton);
        this.m_arTextColors.RemoveAt(iButton);
        // The same index is removed from every list so the captions and colors still line up with
        // the buttons.
        Module1.ackw(this.m_arStyles, iButton, 1);
    }

    public unsafe void SetButtonData(int iButton, CObject* pData, int bAutoDelete)
    {
        ((Button)this.m_arButtons[iButton]).Tag =
            (object)ObjectWrapperStore.GetInstance().GetWrapper(pData, bAutoDelete);
    }

    /// <summary>
    /// This overload passes 0 for bAutoDelete.
    /// </summary>
    public unsafe void SetButtonData(int iButton, CObject* pData) =>
        this.SetButtonData(iButton, pData, 0);

    public void SetButtonDelegateClick(EventHandler pHandler)
    {
        var enumerator = this.m_arButtons.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
                ((Button)enumerator.Current).Click += pHandler;
        }
        finally
        {
            if (enumerator is IDisposable disposable)
                disposable.Dispose();
        }
    }

    public void SetButtonDelegateDoubleClick(MouseEventHandler pHandler)
    {
        var enumerator = this.m_arButtons.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
                ((Button)enumerator.Current).MouseDoubleClick += pHandler;
        }
        finally
        {
            if (enumerator is IDisposable disposable)
                disposable.Dispose();
        }
    }

    public void SetButtonDelegateAfterResize(EventHandler pHandler)
    {
        var enumerator = this.m_arButtons.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                var arButton = (CPelratroGridC1FlexFlatBorderButton)enumerator.Current;
                arButton.AfterResize += pHandler;
            }
        }
        finally
        {
            if (enumerator is IDisposable disposable)
                disposable.Dispose();
        }
    }

    public void SetMarkBox(int iButton, PelratroGridMultiButtonMarkBox markBox)
    {
        // Every button is visited but only the one at iButton is changed, so an out-of-range index
        // does nothing and does not throw.
        var num = 0;
        if (0 < this.m_arButtons.Count)
        {
            do
            {
                var arButton = (CPelratroGridC1FlexFlatBorderButton)this.m_arButtons[num];
                if (num == iButton)
                    arButton.SetMarkBox(markBox);
                ++num;
            } while (num < this.m_arButtons.Count);
        }
    }

    public Color SeparatorColor
    {
        get => this.m_separatorColor;
        // The setter does not invalidate, so a new color shows at the next paint.
        set => this.m_separatorColor = value;
    }

    public CellStyle CellStyle
    {
        get => this.m_cellStyle;
        set
        {
            this.m_cellStyle = value;
            // A null style is stored, but the buttons keep their current font.
            if (value == null)
                return;
            var enumerator = this.m_arButtons.GetEnumerator();

            try
            {
                while (enumerator.MoveNext())
                {
                    var arButton = (CPelratroGridC1FlexFlatBorderButton)enumerator.Current;
                    arButton.Font = value.Font;
                }
            }
            finally
            {
                if (enumerator is IDisposable disposable)
                    disposable.Dispose();
            }
        }
    }
}
