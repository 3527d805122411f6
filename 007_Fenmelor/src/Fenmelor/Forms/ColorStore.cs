/*
 * Holds application-wide colours in static properties, which read as Color.Empty until Init has
 * run. Init assigns fixed values and builds the shared GridColors instance. Later calls to Init
 * return at once, so callers must call Init before reading any property.
 */
using System.Drawing;
using Fenmelor.Forms.UntisGrid;

namespace Fenmelor.Forms
{
	// statische Farbenverwaltungsklasse 
	// Basisfarben für Zellenfarben
	public class ColorStore
	{
		public static Color RotMinus3 { get; set; }
		public static Color RotMinus2 { get; set; }
		public static Color RotMinus1 { get; set; }
		public static Color GruenPlus3 { get; set; }
		public static Color GruenPlus2 { get; set; }
		public static Color GruenPlus1 { get; set; }
		public static Color LilaMinus3 { get; set; }
		public static Color LilaMinus2 { get; set; }
		public static Color LilaMinus1 { get; set; }
		public static Color BlauMinus3 { get; set; }
		public static Color BlauMinus2 { get; set; }
		public static Color BlauMinus1 { get; set; }

		public static Color ThemeBkColor { get; set; }
		public static Color ThemeBkColorDark { get; set; }
		public static Color ThemeBkColorHell { get; set; }
		public static Color ThemeHighlightedColor { get; set; }

		// Farben für Zellen in Grids (Color /Font-Definition)
		public static GridColors GridColors { get; private set; }

		/// <summary>
		/// This is set only at the end of Init, so a second call keeps any colours changed through
		/// the public setters.
		/// </summary>
		private static bool InitDone { get; set; }
		public static void Init ()
		{
			if( InitDone )
			{
				return;
			}
			// In each group of three, the 3 shade is the strongest and the 1 shade the palest. For
			// example, the Rot values keep R at 255 while G and B rise 64, 128, 196.
			RotMinus3 = Color.FromArgb (255, 255, 64, 64) ;
			RotMinus2 = Color.FromArgb (255, 255, 128, 128);
			RotMinus1 = Color.FromArgb (255, 255, 196, 196);
			GruenPlus3 = Color.FromArgb (255, 32, 255, 32);
			GruenPlus2 = Color.FromArgb (255, 128, 255, 128);
			GruenPlus1 = Color.FromArgb (255, 196, 255, 196);
			LilaMinus3 = Color.FromArgb (255, 255, 160, 255);
			LilaMinus2 = Color.FromArgb (255, 255, 192, 255);
			LilaMinus1 = Color.FromArgb (255, 255, 224, 255);
			BlauMinus3 = Color.FromArgb (255, 0, 196, 255);
			BlauMinus2 = Color.FromArgb (255, 96, 232, 255);
			BlauMinus1 = Color.FromArgb (255, 196, 255, 255);
			ThemeBkColor = Color.FromArgb (255, 199, 223, 255);
			// The three-argument FromArgb overload gives alpha 255, so these colours are as opaque
			// as the ones above with an explicit 255.
			ThemeBkColorDark = Color.FromArgb (111, 159, 255);
			ThemeBkColorHell = Color.FromArgb (236, 244, 255);
			ThemeHighlightedColor = Color.FromArgb (255, 213, 141);

			// Farben für Zellen in Grids (Color /Font-Definition)
			GridColors = new GridColors();
			InitDone = true ;
		}
	}
}
