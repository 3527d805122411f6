/*
 * Holds one static right-to-left flag for the application, which is false until set.
 */
namespace Fenmelor.Forms
{
    public class Globals
    {
        public static bool IsRightToLeft
        {
            get;
            set;
        }
    }
}
