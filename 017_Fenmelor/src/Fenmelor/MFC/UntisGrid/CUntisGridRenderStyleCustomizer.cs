/*
 * A cell-render hook for a natively backed grid. Before each cell is drawn, it looks up the native
 * row and column objects for that cell through Module1 and stores them in protected fields. After
 * drawing, it clears them. Derived customizers can therefore rely on m_pCurrentRow and
 * m_pCurrentColumn only while a single cell is being rendered.
 */
using System.Collections.Generic;
using C1.Win.C1FlexGrid;
using System.Drawing;
using Fenmelor.FrameworkExtensions;
using Fenmelor.Forms.UntisGrid;

namespace Fenmelor.MFC.UntisGrid
{
	public class CUntisGridRenderStyleCustomizer : RendererStyleCustomizerDefault
	{

		public unsafe CUntisGridRenderStyleCustomizer(UntisGridAppearance appearance, CUntisGridC1Flex* pUntisGridFormView)
		{
			m_pUntisGridFormView = pUntisGridFormView;
			m_appearance = appearance;
		}

		public override unsafe void AfterRenderingCell(C1FlexGridBase flex, OwnerDrawCellEventArgs eventArgs)
		{
			m_pCurrentRow = null;
			m_pCurrentColumn = null;
		}

		public override unsafe void BeforeRenderingCell(C1FlexGridBase flex, OwnerDrawCellEventArgs eventArgs)
		{
			CUntisGridC1Flex* pUntisGridFormView = m_pUntisGridFormView;
		    // With no form view, both fields stay null for the cell, so derived code must allow
		    // for a null row and column.
		    if (pUntisGridFormView != null)
		    {
		        this.m_pCurrentRow = Module1.aiew(pUntisGridFormView, eventArgs.Row);
		        // The column comes from the CUntisGrid pointer the code takes at a fixed byte
		        // offset into the form view; it is passed through avyn, and that result goes with
		        // eventArgs.Col to avyl.
		        this.m_pCurrentColumn = Module1.avyl(Module1.avyn((CUntisGrid*)((byte*)this.m_pUntisGridFormView + 1528)), eventArgs.Col);
		    }
		}

		/// <summary>
		/// Builds a fresh one-element list, which suits the list-of-colours results the renderer
		/// asks for.
		/// </summary>
		protected List<Color> Color2List(Color color)
		{
			List<Color> list = new List<Color>();
			list.Add(color);
			return list;
		}

		protected unsafe CUntisGridC1Flex* m_pUntisGridFormView;

		protected unsafe CUntisGridRow* m_pCurrentRow;

		protected unsafe CUntisGridColumn* m_pCurrentColumn;

		protected UntisGridAppearance m_appearance;
	}
}
