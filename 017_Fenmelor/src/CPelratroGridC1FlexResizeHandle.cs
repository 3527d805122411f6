/*
 * A transparent control with a horizontal-resize cursor changes its parent's width by dragging.
 * Mouse down records the cursor's screen X and the parent's width. Each move sets the width to the
 * old width plus the cursor travel, clamped to MinSize. Mouse up ends the drag and raises
 * AfterResize.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

public class CPelratroGridC1FlexResizeHandle : Control
{
    protected bool dragging;
    protected int startX;
    protected int oldWidth;
    protected int minWidth;
    private EventHandler afterResizeHandler;

    protected void OnMouseDown(object o, MouseEventArgs e)
    {
        dragging = true;
        // Screen coordinates from Cursor.Position are used, so the measurement does not depend on
        // where the handle itself sits while the parent resizes.
        startX = Cursor.Position.X;
        oldWidth = Parent.Bounds.Width;
    }

    protected void OnMouseUp(object o, MouseEventArgs e)
    {
        dragging = false;
        // AfterResize fires on every mouse up, even when no move happened.
        raise_AfterResize(this, EventArgs.Empty);
    }

    protected void OnMouseMove(object o, MouseEventArgs e)
    {
        if (!dragging)
            return;
        var bounds = Parent.Bounds;
        // Example: startX 500 and oldWidth 200 with the cursor at 530 gives 230. The cursor at 400
        // gives 100, which is raised to minWidth if that is larger.
        bounds.Width = Cursor.Position.X + (oldWidth - startX);
        var num = minWidth;
        int val1;
        if (bounds.Width > num)
            val1 = bounds.Width;
        else
            val1 = num;
        bounds.Width = val1;
        Parent.Bounds = bounds;
    }

    public CPelratroGridC1FlexResizeHandle()
    {
        var flag = false;
        try
        {
            dragging = false;
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            var transparent = Color.Transparent;
            BackColor = transparent;
            Cursor = Cursors.SizeWE;
            MouseDown += OnMouseDown;
            MouseUp += OnMouseUp;
            MouseMove += OnMouseMove;
            flag = true;
        }
        finally
        {
            // If setup throws before flag is set, the half-built control is disposed before the
            // exception propagates.
            if (!flag)
                Dispose(true);
        }
    }

    public int MinSize
    {
        get => minWidth;
        set => minWidth = value;
    }

    public event EventHandler AfterResize
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => afterResizeHandler = (EventHandler)Delegate.Combine(afterResizeHandler, value);

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove => afterResizeHandler = (EventHandler)Delegate.Remove(afterResizeHandler, value);
    }

    protected void raise_AfterResize(object value0, EventArgs value1)
    {
        // Copying the handler to a local keeps it from changing between the null check and the
        // call.
        var eventHandler = afterResizeHandler;
        if (eventHandler == null)
            return;
        eventHandler(value0, value1);
    }
}
