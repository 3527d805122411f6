/*
 * Forces the button square, sized to its smaller requested side, keeping the requested right edge
 * fixed.
 */
using System.Windows.Forms;

public class CPelratroGridC1FlexSideBoundedButton : Button
{
    protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
    {
        int bsize = (height < width) ? height : width;
        base.SetBoundsCore(x - bsize + width, y, bsize, bsize, specified);
    }
}
