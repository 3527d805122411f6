/*
 * Draws a button with an optional solid border and up to four dashed two-color marker lines, one
 * per side, and hosts a narrow resize strip along its right edge. SetMarkBox turns a mark-box
 * value into per-side flags in m_arBorderMarked and repaints, and OnPaint reads those flags to
 * choose which lines to draw. SetBoundsCore keeps the resize strip pinned to the right edge
 * whenever the button's bounds change. The strip's AfterResize event is raised again as this
 * control's own AfterResize, with this button as the sender.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

public partial class CPelratroGridC1FlexFlatBorderButton : Button
{
    /// <summary>
    /// Used as dictionary keys in m_arBorderMarked, one flag per edge of the button.
    /// </summary>
    enum Side
    {
        Left = 0,
        Right = 1,
        Top = 2,
        Bottom = 3
    }

    /// <summary>
    /// Zero or less means OnPaint draws no border.
    /// </summary>
    protected int       m_BorderSize = 0;
    protected Color     m_BorderColor = Color.White;
    /// <summary>
    /// The dash color, drawn on top of m_MarkedColor2, so a marked edge shows alternating segments
    /// of the two colors.
    /// </summary>
    protected Color     m_MarkedColor1 = Color.Orange;
    protected Color     m_MarkedColor2 = Color.Yellow;

    /// <summary>
    /// Stays null until the constructor creates it, which is why SetBoundsCore checks it before
    /// positioning it.
    /// </summary>
    protected CPelratroGridC1FlexResizeHandle m_pResizeHandle;

    protected override void OnPaint(PaintEventArgs e)
    {
        // The base button face is painted first, so the border and marks drawn below appear on top
        // of it, with the marks drawn last.
        base.OnPaint(e);

        int   buttonWidth;      // ButtonWidth
        int   buttonHeight;      // ButtonHeight
        int   borderThickness;

        buttonWidth = this.Bounds.Width;
        buttonHeight = this.Bounds.Height;

        // The border is drawn over the control's full client area with the same color and
        // thickness on all four sides.
        if (m_BorderSize > 0)
        {
            Rectangle rectBorder = new Rectangle(0, 0, 
                                                 buttonWidth, 
                                                 buttonHeight);
            borderThickness = m_BorderSize;
            ControlPaint.DrawBorder(e.Graphics, rectBorder, 
                                    m_BorderColor,  
                                    borderThickness, 
                                    ButtonBorderStyle.Solid,
                                    m_BorderColor,
                                    borderThickness,
                                    ButtonBorderStyle.Solid,
                                    m_BorderColor,
                                    borderThickness,
                                    ButtonBorderStyle.Solid,
                                    m_BorderColor,
                                    borderThickness,
                                    ButtonBorderStyle.Solid);
        }

        // Marks sit one pixel in from the edge so that the 3-pixel pen stays mostly inside the
        // control.
        if (m_arBorderMarked[Side.Left])
        {
            Point   p1;
            Point   p2;

            p1 = new Point(1, buttonHeight);
            p2 = new Point(1, 0);
            DrawDashedLine(p2, p1, e.Graphics);
        }
        
        if (m_arBorderMarked[Side.Right])
        {
            Point   p1;
            Point   p2;

            // For a button 100 pixels wide, the right mark runs down x = 98, mirroring the 1-pixel
            // inset of the left mark.
            p1 = new Point(buttonWidth - 2, buttonHeight);
            p2 = new Point(buttonWidth - 2, 0);
            DrawDashedLine(p2, p1, e.Graphics);
        }
        
		if (m_arBorderMarked[Side.Top])
        {
            Point   p1;
            Point   p2;

            p1 = new Point(buttonWidth, 1);
            p2 = new Point(0, 1);
            DrawDashedLine(p2, p1, e.Graphics);
        }
        
		    if(m_arBorderMarked[Side.Bottom])
        {
            int     thickness;

            // The bottom mark's y coordinate, not a width: for a height of 30 the line runs along
            // y = 28.
            thickness = buttonHeight - 2;
            Point   p1;
            Point   p2;

            p1 = new Point(buttonWidth, thickness);
            p2 = new Point(0, thickness);
            DrawDashedLine(p2, p1, e.Graphics);
        }
    }

    protected override void SetBoundsCore(int x,
                                          int y,
                                          int width,
                                          int height,
                                          BoundsSpecified specified)
    {
        // Handle is placed as a 5-pixel strip at the right edge, spanning the full height, in
        // client coordinates of this button; a width of 120 gives x = 115.
        base.SetBoundsCore(x, y, width, height, specified);
        if (m_pResizeHandle != null)
        {
            Rectangle rect = new Rectangle(width - 5, 0, 5, height);
            m_pResizeHandle.Bounds = rect;
        }
    }

    public CPelratroGridC1FlexFlatBorderButton()
    {
        // All four sides start unmarked, so the lookups in OnPaint always find their key.
        m_arBorderMarked = new Dictionary<Side, bool>();
        bool success = false;
        try
        {
            m_arBorderMarked.Add(Side.Left, false);
            m_arBorderMarked.Add(Side.Right, false);
            m_arBorderMarked.Add(Side.Top, false);
            m_arBorderMarked.Add(Side.Bottom, false);

            m_pResizeHandle = new CPelratroGridC1FlexResizeHandle();
            // The handle's MinSize is set to 20.
            m_pResizeHandle.MinSize = 20;
            m_pResizeHandle.AfterResize += new EventHandler(OnAfterResize);
            Controls.Add(m_pResizeHandle);
            success = true;
        }
        finally
        {
            if (!success)
            {
                // If setup throws partway through, the partly built control and any child already
                // added are disposed before the exception propagates.
                Dispose(true);
            }
        }
    }

    //https://stackoverflow.com/questions/2348324/display-line-of-dashes-on-button
    public void DrawDashedLine(System.Drawing.Point p1, 
                               System.Drawing.Point p2, 
                               System.Drawing.Graphics g)
    {
        // Two lines are drawn along the same path: a solid 3-pixel line in m_MarkedColor2, then
        // dashes in m_MarkedColor1 over it. Both pens are created per call and disposed here.
        System.Drawing.Pen dashedPen = GetDashedPen(2);
        var p = new Pen(m_MarkedColor2);
        p.Width = 3;
        g.DrawLine(p, p1, p2);
        g.DrawLine(dashedPen, p1, p2);           // Draw a dashed line
        p.Dispose();
        dashedPen.Dispose();
    }

    public  void OnAfterResize(Object o, EventArgs e)
    {
        // Forwards the handle's resize notification with this button as the sender, so subscribers
        // need not know about the inner handle.
        if (AfterResize != null)
        {
            AfterResize(this, new EventArgs());
        }
    }

    public System.Drawing.Pen GetDashedPen(float DashLength)
    {
        // GDI+ measures DashPattern lengths in multiples of the pen width, so a DashLength of 2 on
        // this 3-wide pen gives 6-pixel dashes and 6-pixel gaps.
        System.Drawing.Pen pen = new System.Drawing.Pen(m_MarkedColor1);
        pen.Width = 3;
        pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
        pen.DashPattern = new float[] { DashLength, DashLength };
        return pen;
    }

    public void SetMarkBox(PelratroGridMultiButtonMarkBox markBox)
    {
        // Cases that assign all four sides replace the previous marking. The corner and bar cases
        // only set their sides to true and leave the others as they were, so those marks add to
        // what is already set until a full-assignment case clears them.
        if (markBox == PelratroGridMultiButtonMarkBox.CornerNone)
        {
            m_arBorderMarked[Side.Left]   = false;
            m_arBorderMarked[Side.Right]  = false;
            m_arBorderMarked[Side.Top]    = false;
            m_arBorderMarked[Side.Bottom] = false;
            return;
        }
        else if (markBox == PelratroGridMultiButtonMarkBox.LeftBlockBegin)
        {
            m_arBorderMarked[Side.Left]   = true;
            m_arBorderMarked[Side.Right]  = true;
            m_arBorderMarked[Side.Top]    = true;
            m_arBorderMarked[Side.Bottom] = false;
        }
        else if (markBox == PelratroGridMultiButtonMarkBox.LeftBlockEnd)
        {
            m_arBorderMarked[Side.Left]   = true;
            m_arBorderMarked[Side.Right]  = true;
            m_arBorderMarked[Side.Top]    = false;
            m_arBorderMarked[Side.Bottom] = true;
        }
        else if (markBox == PelratroGridMultiButtonMarkBox.BlockBegin)
        {
            m_arBorderMarked[Side.Left]   = true;
            m_arBorderMarked[Side.Right]  = true;
            m_arBorderMarked[Side.Top]    = false;
            m_arBorderMarked[Side.Bottom] = false;
        }
        else if (markBox == PelratroGridMultiButtonMarkBox.CornerNotNone)
        {
            m_arBorderMarked[Side.Left]   = true;
            m_arBorderMarked[Side.Right]  = true;
            m_arBorderMarked[Side.Top]    = true;
            m_arBorderMarked[Side.Bottom] = true;
        }
        else if (markBox == PelratroGridMultiButtonMarkBox.CornerTopLeft)
        {
            m_arBorderMarked[Side.Top]    = true;
            m_arBorderMarked[Side.Left]   = true;
        }
        else if (markBox == PelratroGridMultiButtonMarkBox.CornerTopRight)
        {
            m_arBorderMarked[Side.Top]    = true;
            m_arBorderMarked[Side.Right]  = true;
        }
        else if (markBox == PelratroGridMultiButtonMarkBox.CornerBottomLeft)
        {
            m_arBorderMarked[Side.Bottom] = true;
            m_arBorderMarked[Side.Left]   = true;
        }
        else if (markBox == PelratroGridMultiButtonMarkBox.CornerBottomRight)
        {
            m_arBorderMarked[Side.Bottom] = true;
            m_arBorderMarked[Side.Right]  = true;
        }
        else if (markBox == PelratroGridMultiButtonMarkBox.BarLeft)
        {
            m_arBorderMarked[Side.Left]   = true;
        }
        else if (markBox == PelratroGridMultiButtonMarkBox.BarRight)
        {
            m_arBorderMarked[Side.Right]  = true;
        }
        else if (markBox == PelratroGridMultiButtonMarkBox.BarTop)
        {
            m_arBorderMarked[Side.Top]    = true;
        }
        else if (markBox == PelratroGridMultiButtonMarkBox.BarBottom)
        {
            m_arBorderMarked[Side.Bottom] = true;
        }
        else if (markBox == PelratroGridMultiButtonMarkBox.CornerRightNotLeft)
        {
            m_arBorderMarked[Side.Left]   = false;
            m_arBorderMarked[Side.Right]  = false;
            m_arBorderMarked[Side.Top]    = true;
            m_arBorderMarked[Side.Bottom] = true;
        }
        else if (markBox == PelratroGridMultiButtonMarkBox.CornerNotRight)
        {
            m_arBorderMarked[Side.Left]   = true;
            m_arBorderMarked[Side.Right]  = false;
            m_arBorderMarked[Side.Top]    = true;
            m_arBorderMarked[Side.Bottom] = true;
        }
        else if (markBox == PelratroGridMultiButtonMarkBox.CornerNotLeft)
        {
            m_arBorderMarked[Side.Left]   = false;
            m_arBorderMarked[Side.Right]  = true;
            m_arBorderMarked[Side.Top]    = true;
            m_arBorderMarked[Side.Bottom] = true;
        }

        // Repaints at once so OnPaint draws the new flags.
        Refresh();
    }

    /// <summary>
    /// Setting this stores the value without repainting, so the new size shows at the next paint.
    /// </summary>
    public int BorderSize
    {
        get { return m_BorderSize; }
        set { m_BorderSize = value; }
    }

    public Color BorderColor
    {
        get { return m_BorderColor; }
        set { m_BorderColor = value; }
    }

	/// <summary>
	/// Raised from OnAfterResize whenever the inner resize handle reports that a resize has
	/// finished.
	/// </summary>
	public event EventHandler AfterResize;
};
