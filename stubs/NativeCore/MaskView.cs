// Stand-in for the native master-data mask of the program's native core (not in the repository): the view a
// master-data window (CMask0Window, mask kind 'Sd') shows in its frame. As the native mask did, it hosts 002's
// UntisSimpleGridC1Flex in a native grid window wired by the grid glue, with one row per element of the mask's
// kind from the store, each row holding the element's native record; columns name and long name. The rest of
// the native mask (its other columns, editing, formats) is not there.
using System;
using System.Windows.Forms;
using Fenmelor.Forms.UntisGrid;
using Fenmelor.NativeCore;
using Fenmelor.Util;
using Fenmelor.MFC.Services;

/// <summary>The view of an open mask (its CMask0 holds it at 2692): the native grid window listing the mask's elements.</summary>
public unsafe struct CMaske
{
	public int m_pGrid;

	public CUntisSimpleGridC1Flex* pGrid => (CUntisSimpleGridC1Flex*)m_pGrid;
}

internal partial class Module1
{
	/// <summary>
	/// The view a native window shows in its new frame: a master-data mask ('Sd') lists the elements of its kind
	/// in the grid, the first one selected; the view goes with the frame. The other windows have none here.
	/// </summary>
	internal static unsafe void ShowMaskView(CFenster* pFenster, Form frame)
	{
		if (pFenster->m_nMaskArt != 0x5364 || !s_masks.ContainsValue((IntPtr)pFenster))
		{
			return;
		}
		var grid = new UntisSimpleGridC1Flex { Dock = DockStyle.Fill };
		frame.Controls.Add(grid);
		CUntisSimpleGridC1Flex* pGrid = NativeGrids.Create(grid);
		WireGridEvents(pGrid);
		CElementDaten* pDaten = GetElementDaten((char)pFenster->m_chArt, CEnvironmentService.MainDatenArt);
		grid.ClassicGrid.AllowEditing = false;
		grid.Cols = 2;
		grid.FixedCols = 0;
		grid.Rows = pDaten->nAnzElemente + 1;
		grid.FixedRows = 1;
		grid[0, 0] = "Name";
		grid[0, 1] = "Langname";
		for (int i = 0; i < pDaten->nAnzElemente; i++)
		{
			CElement* pElement = (CElement*)pDaten->m_arElemente[i];
			grid[i + 1, 0] = NetUtils.ConvertCStringToManaged(&pElement->m_atlKurz);
			grid[i + 1, 1] = NetUtils.ConvertCStringToManaged(&pElement->m_atlLang);
			SetRowNativeObject(pGrid, i + 1, pElement);
		}
		if (pDaten->nAnzElemente > 0)
		{
			SetRowSelected(pGrid, 1, 1);
		}
		CMaske* pMaske = (CMaske*)NativeHeap.Alloc((uint)sizeof(CMaske));
		pMaske->m_pGrid = (int)pGrid;
		((CMask0*)pFenster)->m_pMaske = (int)pMaske;
		int mask = (int)pFenster, view = (int)pMaske;
		frame.Disposed += (sender, e) =>
		{
			if (((CMask0*)mask)->m_pMaske == view)
			{
				((CMask0*)mask)->m_pMaske = 0;
				NativeHeap.Free(((CMaske*)view)->pGrid);
				NativeHeap.Free((CMaske*)view);
			}
		};
	}
}
