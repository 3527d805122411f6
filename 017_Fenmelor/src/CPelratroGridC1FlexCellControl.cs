using System.Windows.Forms;
using Fenmelor.MFC;
using Fenmelor.Util;

public partial class CPelratroGridC1FlexCellControl
{
    /// <summary>
    /// Gives the cell control a context menu with an item per entry of the native menu: its text, its
    /// check state (the entry's int at offset 24, kept up to date by OnContextMenuItemCheckedChange) and
    /// the entry's wrapper as Tag.
    /// </summary>
    protected unsafe void CreateContextMenu(CContextMenu* pMenu)
    {
        ContextMenuStrip menu = new ContextMenuStrip();
        for (int i = 0; i < pMenu->m_arEntries.m_nSize; i++)
        {
            CContextMenuEntry* pEntry = (CContextMenuEntry*)pMenu->m_arEntries[i];
            ToolStripMenuItem item = new ToolStripMenuItem(NetUtils.ConvertCStringToManaged(&pEntry->m_strText));
            item.Checked = *((int*)((sbyte*)pEntry + 24)) != 0;
            item.CheckOnClick = true;
            item.Tag = new ContextMenuEntryWrapper(pEntry, 0);
            item.CheckedChanged += OnContextMenuItemCheckedChange;
            menu.Items.Add(item);
        }
        base.CellControl.ContextMenuStrip = menu;
    }
}
