/*
 * Grid row and column records, each carrying an untyped native pointer from a shared base, plus
 * either a row index with per-column cell controls or a column id.
 */
using System;
using System.Collections.Generic;

public class CUntisGridPointerWrapper
{
    protected unsafe void* m_pObject;

    public unsafe CUntisGridPointerWrapper(void* pObject)
    {
        m_pObject = pObject;
    }

    /// <summary>
    /// Leaves m_pObject at its default null pointer until Object is set.
    /// </summary>
    public CUntisGridPointerWrapper()
    {

    }

    public unsafe void* Object
    {
        get { return m_pObject; }
        set { m_pObject = value; }
    }
}

public class CUntisSimpleGridC1FlexRowData :
    CUntisGridPointerWrapper
{
    protected Dictionary<int, CPelratroGridC1FlexCellControl> m_dictColumnControls;

    protected int m_nIndex;

    /// <summary>
    /// Returns the dictionary itself, so changes made through it show up in the row.
    /// </summary>
    public Dictionary<int, CPelratroGridC1FlexCellControl> RowControls
    {
        get { return m_dictColumnControls; }
    }

    public int Index
    {
        get { return m_nIndex; }
        set { m_nIndex = value; }
    }
}

public class CUntisSimpleGridC1FlexColData :
    CUntisGridPointerWrapper
{
    protected int m_ColumnId;

    public int Id
    {
        get { return m_ColumnId; }
        set { m_ColumnId = value; }
    }
}
