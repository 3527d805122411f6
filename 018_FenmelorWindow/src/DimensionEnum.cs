/*
 * Names the stretch directions: None is 0, the default, and Both is Horizontal plus Vertical (1 +
 * 2 = 3).
 */
namespace Fenmelor.Window
{
    public enum DimensionEnum
    {
        Horizontal = 1,
        Vertical = 2,
        Both = 3,
        None = 0,
    }
}
