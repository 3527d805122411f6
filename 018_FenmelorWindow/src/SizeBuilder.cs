/*
 * Parses a size string into a PercentageSize or a PixelSize.
 */
using System;
using System.Text.RegularExpressions;
namespace Fenmelor.Window
{
    public class SizeBuilder
    {
        public static ISize SizeFromString(string sizeString)
        {
            string percentageRegex = @"([0-9]+)(%|percent)";
            string pixelRegex = @"([0-9]+)(px|pt|pixel)";
            // The percent pattern is tried first, and neither pattern is anchored. So "40%" gives
            // PercentageSize(40), "120px" gives PixelSize(120), and text that matches neither
            // throws ArgumentException.
            Match match = Regex.Match(sizeString, percentageRegex);
            if (match.Success)
            {
                float percentage = float.Parse(match.Groups[1].Value);
                return new PercentageSize(percentage);
            }
            else
            {
                match = Regex.Match(sizeString, pixelRegex);
                if (match.Success)
                {
                    int pixels = int.Parse(match.Groups[1].Value);
                    return new PixelSize(pixels);
                }
            }
            throw new ArgumentException(String.Format("Did not recognize size string: {0}", sizeString));
        }
    }
}
