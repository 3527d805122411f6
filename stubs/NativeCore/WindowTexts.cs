// Stand-in for the text object of the program's native core (pLingNet, not in the repository), through
// which the native windows and grids read their translated texts: it hands them on to the program's
// managed text table (LingNet).
using Fenmelor.Lingua;

namespace Fenmelor.Ling
{
	internal static class pLingNet
	{
		/// <summary>The text of the number and sub-number (the flag picks native variants the table does not hold).</summary>
		public static string TXT(int id, int sub, int flag) => LingNet.Instance.Txt(id, sub);
	}
}
