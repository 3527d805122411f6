/*
 * Hooks that LayoutWindowArrangement.ShowWindows calls: bounds once, then before and after each
 * window is shown, then once at the end.
 */
namespace Fenmelor.Window
{
    public interface ILayouter
    {
        void CalcAreaBounds(RootArea rootArea);
        void BeforeShowWindow(WindowCompound compound);
        void AfterShowWindow(WindowCompound compound);
        void AfterShow(RootArea rootArea);
    }
}
