// Stand-in for the element records of the program's native core (not in the repository), laid out as in the
// 32-bit program: every element starts with the same head (short and long name at 4 and 8, statistic codes at
// 84, flags at 104, department number at 124, number at 128, colours at 136 and 140, type letter at 144); the
// code names these fields differently per class, so each class declares them under the names it is read by.
global using CByteArray2 = CByteArray;
global using CGru = NativeGroup;
using System.Runtime.InteropServices;
using ATL;

/// <summary>MFC's CByteArray: vtable slot, data, size, capacity, growth.</summary>
[StructLayout(LayoutKind.Explicit, Size = 20)]
public struct CByteArray
{
	[FieldOffset(4)] public int m_pData;
	[FieldOffset(8)] public int Leng;
	[FieldOffset(8)] public int m_iFuellung;
	[FieldOffset(8)] public int Count;
	[FieldOffset(12)] public int m_nMaxSize;
}

/// <summary>The element types, by their type letter.</summary>
public enum ElementTyp : sbyte
{
	Student = (sbyte)'#', Reduktion = (sbyte)'=', ReduktionsGrund = (sbyte)'E', Feld = (sbyte)'F',
	Gruppe = (sbyte)'G', Gang = (sbyte)'H', Klasse = (sbyte)'K', Lehrer = (sbyte)'L', Abteilung = (sbyte)'M',
	Raum = (sbyte)'R', StD = (sbyte)'S', Schueler = (sbyte)'T', AbsenzGrund = (sbyte)'W',
	Externbasiselement = (sbyte)'X', Lehrergruppe = (sbyte)'l', Raumgruppe = (sbyte)'r'
}

[StructLayout(LayoutKind.Explicit, Size = 256)]
public partial struct CElement
{
	[FieldOffset(4)] public CStringW m_atlKurz;
	[FieldOffset(8)] public CStringW m_atlLang;
	[FieldOffset(104)] public int m_iKz;
	[FieldOffset(124)] public int m_iAbteilung;
	[FieldOffset(128)] public int m_iIndexSchl;
	[FieldOffset(136)] public int m_iForeCol;
	[FieldOffset(140)] public int m_iBackCol;
	[FieldOffset(144)] public sbyte m_chTyp;
	[FieldOffset(144)] public sbyte Art;
	[FieldOffset(144)] public sbyte _typ;
	[FieldOffset(145)] public sbyte m_chExTyp;
	[FieldOffset(145)] public sbyte ArtKurz;
}

[StructLayout(LayoutKind.Explicit, Size = 256)]
public struct CKla
{
	[FieldOffset(4)] public CStringW m_atlKurz;
	[FieldOffset(8)] public CStringW m_atlLang;
	[FieldOffset(12)] public CStringW m_atlhinw;
	[FieldOffset(16)] public CStringW m_atlStufe;
	[FieldOffset(84)] public CByteArray m_cpKurzArr;
	[FieldOffset(104)] public int m_iKz;
	[FieldOffset(116)] public int m_iStdRaumNr;
	[FieldOffset(120)] public int m_iStPlNr;
	[FieldOffset(124)] public int m_iAbteilung;
	[FieldOffset(128)] public int m_iIndexSchl;
	[FieldOffset(136)] public int m_iForeCol;
	[FieldOffset(140)] public int m_iBackCol;
	[FieldOffset(144)] public sbyte m_chTyp;
	[FieldOffset(148)] public CPtrArray m_arElemente;
}

/// <summary>A teacher: the element head, whether it is hidden at 5432, its qualifications (LBef*) at 5440.</summary>
[StructLayout(LayoutKind.Explicit, Size = 5520)]
public struct CLe { [FieldOffset(124)] public int m_iAbteilung; [FieldOffset(5432)] public int m_bVerborgen; [FieldOffset(5440)] public CPtrArray m_arLBef; }

[StructLayout(LayoutKind.Explicit, Size = 256)]
public struct CRaum { [FieldOffset(124)] public int m_iAbteilung; }

[StructLayout(LayoutKind.Explicit, Size = 256)]
public struct CAbt
{
	[FieldOffset(4)] public CStringW kurz;
	[FieldOffset(8)] public CStringW lang;
	[FieldOffset(104)] public int imod;
	[FieldOffset(128)] public int no;
	[FieldOffset(136)] public int vfarbe;
	[FieldOffset(140)] public int hgfarbe;
	[FieldOffset(144)] public sbyte Typ;
}

[StructLayout(LayoutKind.Explicit, Size = 256)]
public struct CFa
{
	[FieldOffset(4)] public CStringW kurz;
	[FieldOffset(8)] public CStringW lang;
	[FieldOffset(20)] public CStringW m_atlFachgruppe;
	[FieldOffset(84)] public CByteArray stkz;
	[FieldOffset(104)] public int imod;
	[FieldOffset(116)] public int m_iStdRaumNr;
	[FieldOffset(124)] public int m_iAbteilung;
	[FieldOffset(128)] public int no;
	[FieldOffset(136)] public int vfarbe;
	[FieldOffset(140)] public int hgfarbe;
	[FieldOffset(144)] public sbyte Typ;
}

[StructLayout(LayoutKind.Explicit, Size = 256)]
public struct CUntFolg
{
	[FieldOffset(4)] public CStringW kurz;
	[FieldOffset(4)] public CStringW sName;
	[FieldOffset(8)] public CStringW lang;
	[FieldOffset(128)] public int iId;
	[FieldOffset(145)] public sbyte cArt;
	[FieldOffset(148)] public CPtrArray m_arUnt;
	[FieldOffset(104)] public int imod;
	[FieldOffset(120)] public int UpdNafNr;
	[FieldOffset(136)] public int vfarbe;
	[FieldOffset(140)] public int hgfarbe;
	[FieldOffset(144)] public sbyte Typ;
}

[StructLayout(LayoutKind.Explicit, Size = 256)]
public struct CStTafel
{
	[FieldOffset(4)] public CStringW m_strName;
	[FieldOffset(8)] public CStringW m_strLongName;
	[FieldOffset(104)] public int m_bFlags;
	[FieldOffset(128)] public int m_iNummer;
	[FieldOffset(136)] public uint m_clrForeColor;
	[FieldOffset(140)] public uint m_clrBackColor;
	[FieldOffset(144)] public sbyte m_cElementType;
}

/// <summary>A student: the element head and the number of the student's class at 5408.</summary>
[StructLayout(LayoutKind.Explicit, Size = 5416)]
public struct CStudent { [FieldOffset(5408)] public int m_iKlasse; }

/// <summary>Reduction reasons and corridors: the element head.</summary>
[StructLayout(LayoutKind.Explicit, Size = 256)]
public struct CReduktionsGrund { [FieldOffset(144)] public sbyte m_chTyp; }

[StructLayout(LayoutKind.Explicit, Size = 256)]
public struct CGang { [FieldOffset(124)] public int m_iAbteilung; }

/// <summary>A reduction of a teacher's duties: the element head, the teacher at 148, the value (100000ths) at 152, the reason at 156.</summary>
[StructLayout(LayoutKind.Explicit, Size = 256)]
public struct CReduktion { [FieldOffset(148)] public int m_pLehrer; [FieldOffset(152)] public int m_lWert; [FieldOffset(156)] public int m_pGrund; }

/// <summary>Groups of elements (students and classes, rooms, subjects, teachers): the element head and the members (a
/// student group's subject at 168).</summary>
[StructLayout(LayoutKind.Explicit, Size = 256)]
public struct CSulergruppe { [FieldOffset(148)] public CPtrArray m_arElemente; [FieldOffset(168)] public int m_pFach; }

[StructLayout(LayoutKind.Explicit, Size = 256)]
public struct CRaumGruppe { [FieldOffset(148)] public CPtrArray m_arElemente; }

[StructLayout(LayoutKind.Explicit, Size = 256)]
public struct CFachGruppe { [FieldOffset(148)] public CPtrArray m_arElemente; }

[StructLayout(LayoutKind.Explicit, Size = 256)]
public struct CLehrerGruppe { [FieldOffset(148)] public CPtrArray m_arElemente; }

/// <summary>A description: its element head and its kinds (the letters of the elements it applies to).</summary>
[StructLayout(LayoutKind.Explicit, Size = 256)]
public struct CBeschreibung { [FieldOffset(148)] public CStringW m_strArt; [FieldOffset(152)] public CByteArray BeschreibungArten; [FieldOffset(172)] public int BeschreibungArtCount; }

/// <summary>A lesson group (a date scheme): its element head, weeks at 230, and whether it is ignored or fixed.</summary>
[StructLayout(LayoutKind.Explicit, Size = 256)]
public struct NativeGroup
{
	[FieldOffset(160)] public CDatumsBereich m_zeitraum;
	[FieldOffset(230)] public ushort m_nWochen;
	[FieldOffset(232)] public byte m_bIgnored;
	[FieldOffset(233)] public byte m_bFixed;
	[FieldOffset(234)] public byte m_bEigenerZeitraum;
}

/// <summary>An event: its text at 24, student groups at 28, its elements at 48, id, reason, subject and times from 148.</summary>
[StructLayout(LayoutKind.Explicit, Size = 192)]
public struct CVeranstaltung { [FieldOffset(48)] public CPtrArray m_arElemente; [FieldOffset(184)] public int m_nVonZeit; [FieldOffset(188)] public int m_nBisZeit; }

/// <summary>The display settings (pBildsirm): the default fore and back colours at 292 and 296.</summary>
[StructLayout(LayoutKind.Explicit, Size = 300)]
public struct CBildsirm { [FieldOffset(292)] public int farbe; [FieldOffset(292)] public uint m_clrDefaultFore; [FieldOffset(296)] public int hfarbe; [FieldOffset(296)] public uint m_clrDefaultBack; }

/// <summary>The sort format of an element kind.</summary>
public struct NativeFormat { public int m_nArt; }
