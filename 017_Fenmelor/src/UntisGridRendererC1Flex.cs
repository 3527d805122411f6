/*
 * Flex grid renderer bound to native appearance, grid and mask pointers that requests mouse
 * tracking and sends cell drawing to an overload taking an extra Enum.
 */
using System;
using System.Runtime.InteropServices;

public partial class UntisGridRendererC1Flex :
    C1.Win.C1FlexGrid.C1FlexGridRenderer
{
    unsafe private CUntisGridAppearance* m_pUntisGridAppearance;
    unsafe private CUntisGrid* m_pUntisGrid;
    unsafe private CMaske* m_pMaske;

    /// <summary>
    /// Keeps only bit 0x8000 of the async key state, so the result is 0x8000 while the button is
    /// down and 0 otherwise; a nonzero system metric 23 takes the swapped branch and reads key code
    /// 2 instead of 1.
    /// </summary>
    private int MouseLeftPressed()
    {
        int nRes;
        if ((Module1.GetSystemMetrics(23) == 0))
        {	//normal
            nRes = (int)((ushort)(Module1.GetAsyncKeyState(1)) & 0x8000);
        }
        else
        {	//alles vertauscht
            nRes = (int)((ushort)(Module1.GetAsyncKeyState(2)) & 0x8000);
        }
        return nRes;
    }

    public override bool TracksMouse
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return (true);
        }
    }

    unsafe public UntisGridRendererC1Flex(CUntisGridAppearance* pUntisGridAppearance, CUntisGrid* pUntisGrid, CMaske* pMaske)
    {
        m_pUntisGridAppearance = pUntisGridAppearance;
        m_pUntisGrid = pUntisGrid;
        m_pMaske = pMaske;
    }

    /// <summary>
    /// Grid and mask pointers start as null; only the appearance is kept.
    /// </summary>
    unsafe public UntisGridRendererC1Flex(CUntisGridAppearance* pUntisGridAppearance)
    {
        m_pUntisGridAppearance = pUntisGridAppearance;
        m_pUntisGrid = (CUntisGrid*)0;
        m_pMaske = (CMaske*)0;
    }

    public override void OnDrawCell(C1.Win.C1FlexGrid.C1FlexGridBase flex, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
    {
        OnDrawCell(flex, e, (Enum)null);
    }
}
