/*
 * Maps the twelve numeric column positions of a coupling grid to matching `Info` members, and
 * tells which columns hold data-model elements and of which interface type. The integer constants
 * are the shared key for all three static methods, so a column renumbered in one place must be
 * changed in the constants only. `IsElementColumn` and `GetColumnElementType` agree on the same
 * five columns, 0 to 4. Any index outside the known set falls through to `UNDEFINED`, `false` or
 * `null` respectively.
 */
using System;
using Fenmelor.DataModel;
using System.Windows.Forms;
using Fenmelor.Forms.UntisGrid;

namespace Fenmelor.Forms.Controls
{
    public class KopplungenGridInfo : GridInfo
    {
        /// <summary>
        /// One member per column constant, plus `UNDEFINED`, which `GetKopplungenGridInfo` returns
        /// for any index outside 0..11.
        /// </summary>
        public enum Info
        {
            LEHRER,
            FACH,
            KLASSE,
            RAUM,
            STAMMRAUM,
            MAENNLICH,
            WEIBLICH,
            ZEILENTEXT,
            STAT2,
            ZEILENWERT,
            ZEILENTEXT2,
            SCHUELERGRUPPE,
            UNDEFINED
         }

        public const int LehrerColumn = 0;
        public const int FachColumn = 1;
        public const int KlassenColumn = 2;
        public const int RaumColumn = 3;
        public const int StammraumColumn = 4;
        public const int MaennlichColumn = 5;
        public const int WeiblichColumn = 6;
        public const int ZeilentextColumn = 7;
        public const int Stat2Column = 8;
        public const int ZeilenwertColumn = 9;
        public const int Zeilentext2Column = 10;
        public const int SchuelergruppeColumn = 11;

        /// <summary>
        /// Translates a column index by switching on the constants, for example 9 gives
        /// `ZEILENWERT`, while 12 or -1 match no case and give `UNDEFINED`.
        /// </summary>
        public static Info GetKopplungenGridInfo(int iCol)
        {
            switch (iCol)
            {
                case KopplungenGridInfo.LehrerColumn:
                     return Info.LEHRER;
                case KopplungenGridInfo.FachColumn:
                    return Info.FACH;
                case KopplungenGridInfo.KlassenColumn:
                    return Info.KLASSE;
                case KopplungenGridInfo.RaumColumn:
                    return Info.RAUM;
                case KopplungenGridInfo.StammraumColumn:
                    return Info.STAMMRAUM;
                case KopplungenGridInfo.MaennlichColumn:
                    return Info.MAENNLICH;
                case KopplungenGridInfo.WeiblichColumn:
                    return Info.WEIBLICH;
                case KopplungenGridInfo.ZeilentextColumn:
                    return Info.ZEILENTEXT;
                case KopplungenGridInfo.Stat2Column:
                    return Info.STAT2;
                case KopplungenGridInfo.ZeilenwertColumn:
                    return Info.ZEILENWERT;
                case KopplungenGridInfo.Zeilentext2Column:
                    return Info.ZEILENTEXT2;
                case KopplungenGridInfo.SchuelergruppeColumn:
                    return Info.SCHUELERGRUPPE;
            }

            return Info.UNDEFINED;
        }

        /// <summary>
        /// True only for the Lehrer, Fach, Klassen, Raum and Stammraum columns, which are exactly
        /// the columns for which `GetColumnElementType` returns a non-null type.
        /// </summary>
        public static bool IsElementColumn(int iCol)
        {
            switch (iCol)
            {
                case KopplungenGridInfo.LehrerColumn:
                case KopplungenGridInfo.FachColumn:
                case KopplungenGridInfo.KlassenColumn:
                case KopplungenGridInfo.RaumColumn:
                case KopplungenGridInfo.StammraumColumn:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Gibt den Elementtyp der angegebenen Spalte zurück
        /// </summary>
        public static Type GetColumnElementType(int iCol )
        {

            // Raum and Stammraum both yield `IRoom`, so the returned type alone cannot tell those
            // two columns apart.
            Type type = null;
            switch (iCol)
            {
                case LehrerColumn:
                    type = typeof(ITeacher);
                    break;

                case RaumColumn:
                    type = typeof(IRoom);
                    break;

                case StammraumColumn:
                    type = typeof(IRoom);
                    break;

                case FachColumn:
                    type = typeof(ISubject);
                    break;

                case KlassenColumn:
                    type = typeof(IClass);
                    break;

                // Every non-element column, for example `MaennlichColumn` (5), returns `null`
                // directly.
                default:
                    return null;
            }

            return type;
        }
    }
}
