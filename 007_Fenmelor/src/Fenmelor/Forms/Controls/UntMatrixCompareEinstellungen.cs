/*
 * Holds compare display settings: two colors, bold and background marking of differences, and
 * filters that keep only differing rows or columns. The constructor starts with green and red,
 * both marks on and both filters off.
 */
using System.Drawing;

namespace Fenmelor.Forms.Controls
{
  public class UntMatrixCompareEinstellungen
  {
    public Color Color1{get; set;}
    
    public Color Color2{ get; set; }

    public bool DifferencesInBold { get; set; }

    public bool MarkBackground { get; set; }

    public bool ShowOnlyDifferentRows { get; set; }

    public bool ShowOnlyDifferentCols { get; set; }
    
    public UntMatrixCompareEinstellungen()
    {
      Color1 = Color.Green;
      Color2 = Color.Red;
      DifferencesInBold = true;
      MarkBackground = true;
      ShowOnlyDifferentRows = false;
      ShowOnlyDifferentCols = false;
    }
  }
}
