using System.ComponentModel;
using System.Windows.Forms;

public partial class UntisMultiColumnDictionary
{
    /// <summary>
    /// The element added with the key (keys are the elements' short names), or null.
    /// </summary>
    public unsafe CElement* GetElementForKey(object key)
    {
        void* pElement = null;
        fixed (char* pKey = (string)key)
        {
            if (CMapStringToPtr.Lookup(m_pMapElements, pKey, &pElement) == 0)
            {
                return null;
            }
        }
        return (CElement*)pElement;
    }

    private void DisposeManagedResources()
    {
        ReleaseNativeResources();
    }

    /// <summary>
    /// Deletes the native map; the elements in it belong to the school data.
    /// </summary>
    private unsafe void ReleaseNativeResources()
    {
        if (m_pMapElements != null)
        {
            CMapStringToPtr.Delete(m_pMapElements);
            m_pMapElements = null;
        }
    }
}

partial class RowPrecalculator
{
    /// <summary>
    /// The header belongs to the grid; the precalculator only lets go of it.
    /// </summary>
    private unsafe void ReleaseNativeResources()
    {
        m_pHeader = null;
    }
}

partial class BackgroundWorkerProxy
{
    /// <summary>
    /// The grid view works out its rows in the background while the proxy is valid.
    /// </summary>
    private unsafe void OnDoBackgroundWork(object o, DoWorkEventArgs e)
    {
        if (m_bIsValid != 0)
        {
            Module1.PrecalculateGridRows(m_pUntisGrid);
        }
    }

    /// <summary>
    /// When the work was not cancelled and the proxy is still valid, the grid is painted again with
    /// the rows worked out.
    /// </summary>
    private unsafe void TerminateWork(RunWorkerCompletedEventArgs e)
    {
        if (m_bIsValid != 0 && !e.Cancelled)
        {
            m_pUntisGrid->pc1FlexGridCell.Invalidate();
        }
    }
}
