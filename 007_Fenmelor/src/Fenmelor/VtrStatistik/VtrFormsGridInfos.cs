/*
 * Two GridInfo subclasses that add only named zero-based column indexes, one set for a teacher and
 * subject substitution grid and one for a class substitution grid; their constructors only call
 * the base constructor.
 */
using Fenmelor.Forms.UntisGrid;

namespace Fenmelor.VtrStatistik
{
  public class LehrerFachVertretungenGridInfo : GridInfo
  {
    public const int FachColumn = 0;
    public const int LehrerColumn = 1;
    public const int VerteilungColumn = 2;

    public LehrerFachVertretungenGridInfo( )
      : base( )
    {


    }
  }

  public class KlassenVertretungenGridInfo : GridInfo
  {
    public const int DatumColumn = 0;
    public const int StundeColumn = 1;
    public const int ArtColumn = 2;
    public const int TextColumn = 3;
    public const int LehrerColumn = 4;
    public const int KlasseColumn = 5;
    public const int FachColumn = 6;
    public const int RaumColumn = 7;
    /// <summary>
    /// No constant here names index 8, so the absence columns sit at 9 and 10.
    /// </summary>
    public const int AbsGrundColumn = 9;
    public const int AbsNrColumn = 10;

    public KlassenVertretungenGridInfo( )
      : base( )
    {

    }
  }

}
