// Stand-in for the printing side of the program's native MFC core (not in the repository): the lists it
// prints and the printer and paper chosen in the program (no print setup is there, so none is chosen).
using System.Runtime.InteropServices;

/// <summary>A list to print: its pages across (92) and down (172), and whether .NET prints it (176).</summary>
[StructLayout(LayoutKind.Explicit, Size = 180)]
public struct CListe { [FieldOffset(92)] public int m_nPagesAcross; [FieldOffset(172)] public int m_nPagesDown; [FieldOffset(176)] public int m_bDotNetPrinting; }

internal partial class Module1
{
	/// <summary>Prepares the list's pages for printing: the native list is not there.</summary>
	internal static unsafe void BeginListPrinting(CListe* pListe)
	{
	}

	/// <summary>The printer chosen in the program ("" while none is).</summary>
	internal static string GetAppPrinterName() => "";

	/// <summary>The paper kind chosen in the program (0 while none is).</summary>
	internal static int GetAppPaperSize() => 0;
}
