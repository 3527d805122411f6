/*
 * Holds one process-wide static flag that any code can read or set.
 */
namespace Fenmelor.Forms
{
    public class Globals
    {

        public static bool IsRightToLeft { get; set; }

    }
}
