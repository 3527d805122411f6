/*
 * Conditions a template checks before it is used. Both shown here compare the canvas region with a
 * fixed pixel value and ignore the layouter and window manager.
 */
namespace Fenmelor.Window
{
    public abstract class TemplateCondition
    {
        public abstract bool IsMet(ILayouter layouter, WindowManager windowManager, WindowCanvas canvas);
    }

    public class MinWidthCondition : TemplateCondition
    {
        public PixelSize MinWidth
        {
            get;
            private set;
        }

        public MinWidthCondition(PixelSize minWidth)
        {
            MinWidth = minWidth;
        }

        public override bool IsMet(ILayouter layouter, WindowManager windowManager, WindowCanvas canvas)
        {
            // The check is inclusive: a canvas exactly MinWidth wide meets it, as does a canvas
            // 1024 wide against 1024. The height check below works the same way.
            return (canvas.Region.Width >= MinWidth.Pixels);
        }
    }

    public class MinHeightCondition : TemplateCondition
    {
        public PixelSize MinHeight
        {
            get;
            private set;
        }

        public MinHeightCondition(PixelSize minHeight)
        {
            MinHeight = minHeight;
        }

        public override bool IsMet(ILayouter layouter, WindowManager windowManager, WindowCanvas canvas)
        {
            return (canvas.Region.Height >= MinHeight.Pixels);
        }
    }
}
