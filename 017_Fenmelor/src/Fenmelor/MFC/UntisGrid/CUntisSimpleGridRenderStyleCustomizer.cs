/*
 * Per-cell styling for a grid whose rows and columns carry CManagedRowData and CManagedColData in
 * their UserData. BeforeRenderingCell caches both objects for the cell being drawn, and the colour
 * and style getters read those cached objects. AfterRenderingCell then clears them so nothing
 * carries over to the next cell.
 */
using System;
using System.Collections.Generic;
using C1.Win.C1FlexGrid;
using System.Drawing;

namespace Fenmelor.MFC.UntisGrid
{

	public class CUntisSimpleGridRenderStyleCustomizer : Fenmelor.Forms.UntisGrid.RendererStyleCustomizerDefault
	{		

		public override void AfterRenderingCell(C1FlexGridBase flex, OwnerDrawCellEventArgs eventArgs)
		{
            m_currentRowData = null;
            m_currentColData = null;
		}

		public override void BeforeRenderingCell(C1FlexGridBase flex, OwnerDrawCellEventArgs eventArgs)
		{
			// UserData of any other type makes the cast throw, while null UserData leaves the
			// field null.
			Object userDataObj = flex.Rows[eventArgs.Row].UserData;
			if(userDataObj != null)
				m_currentRowData = (CManagedRowData)userDataObj;

			Object userColDataObj = flex.Cols[eventArgs.Col].UserData;
			if(userColDataObj != null)
				m_currentColData = (CManagedColData)userColDataObj;
		}

		public override IList<Color> GetBackgroundColors(C1FlexGridBase flex, OwnerDrawCellEventArgs eventArgs)
		{
			if(m_currentRowData != null && m_currentColData != null)
			{
				// Colours are keyed by the column's data object, so a column with no entry, or a
				// missing row or column object, gives an empty list.
				if(m_currentRowData.CellBackColors.ContainsKey(m_currentColData))
				{
					return m_currentRowData.CellBackColors[m_currentColData];
				}
			}

			return new List<Color>();
		}

		public override CellStyle GetCustomStyle(C1FlexGridBase flex, OwnerDrawCellEventArgs eventArgs)
		{
			// Null means no custom style. The event style is cloned only when the text direction
			// or fore colour differs, and a row with both changes gets a single clone carrying
			// both.
			CellStyle style = null;
			if(m_currentRowData != null)
			{
				if(m_currentRowData.TextDirection != TextDirectionEnum.Normal)
				{
					style = (CellStyle)eventArgs.Style.Clone();
					style.TextDirection = m_currentRowData.TextDirection;
				}
			}

			if(m_currentRowData != null && m_currentColData != null)
			{
				if(m_currentRowData.CellForeColors.ContainsKey(m_currentColData))
				{
					if(style == null)
						style = (CellStyle)eventArgs.Style.Clone();

					Color foreC = m_currentRowData.CellForeColors[m_currentColData];
					style.ForeColor = foreC;
					return style;
				}
			}				
			return style;
		}

		public CManagedRowData	m_currentRowData;
		public CManagedColData	m_currentColData;
	}
}
