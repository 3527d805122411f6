/*
 * Distinguishes a click on the lesson link from one on the target link.
 */
namespace Fenmelor.Forms.Controls
{
    public enum ReductionFormLinkClickedEnum
    {
        LessonClicked = 0,
        TargetClicked
    }
}
