/*
 * Keeps the button square and right-aligned: the side is the smaller of width and height, e.g.
 * 30x20 at x=100 becomes 20x20 at x=110.
 */
using System.Windows.Forms;

public class CUntisGridC1FlexSerialChangeButton : Button
{
    protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
    {
        int num;
        if (height >= width)
        {
            num = width;
        }
        else
        {
            num = height;
        }
        int tmpWidth = num;
        base.SetBoundsCore(x - tmpWidth + width, y, tmpWidth, tmpWidth, specified);
    }
}
