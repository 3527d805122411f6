/*
 * Defines managed data for grid columns and rows, each holding a native pointer through
 * NativeObjectWrapper2 rather than in a field of its own. CManagedColData carries a column's
 * position, visibility, HTML rendering flag and custom sort type. CManagedRowData carries per-cell
 * controls, custom back and fore colors keyed by column object, text direction, row index and a
 * filter-row flag. Bool properties are marshalled as one-byte values so native callers can read
 * and set them directly.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Classic;
using Fenmelor.FrameworkExtensions;
using Fenmelor.Util;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using Fenmelor.Forms.UntisGrid;
using Fenmelor.Notification;
using System.Reactive.Linq;

public class CManagedColData
{
    /// <summary>
    /// -1 means no position has been assigned yet.
    /// </summary>
    protected int m_ColumnId = -1;                                    // (position of the column)
    protected bool m_active = true;                                   // indicates, whether column is visible or not...                                
    protected bool m_RenderAsHtml = false;                            // indicates column has to be painted in HTML
    protected Type m_sortCustomType = null;                           // in case of manual sorting flexible grid uses this type

    /// <summary>
    /// Starts with a null native pointer; unlike the row data, no auto-delete flag is passed to the
    /// wrapper.
    /// </summary>
    protected unsafe NativeObjectWrapper2 m_objectWrapper = new NativeObjectWrapper2( (void*)0 );                // pointer handling

    public unsafe void* NativeObject { get { return m_objectWrapper.NativeObject; } 
                                       set { m_objectWrapper.NativeObject = value; } }

    // properties
    public int      Id            {  get { return m_ColumnId; } 
                                     set { m_ColumnId = value; }}

    /// <summary>
    /// U1 marshals the bool as a single byte, so native code sees 0 or 1 rather than a 4-byte BOOL.
    /// </summary>
    public bool     Active        {  [return: MarshalAs( UnmanagedType.U1 )] get { return m_active; } 
                                     [param: MarshalAs( UnmanagedType.U1 )] set { m_active = value; }}

    public bool     RenderAsHtml  {  [return: MarshalAs( UnmanagedType.U1 )] get { return m_RenderAsHtml; } 
                                     [param: MarshalAs( UnmanagedType.U1 )] set { m_RenderAsHtml = value; }}

    public Type     SortCustomType{  get { return m_sortCustomType; }
                                     set { m_sortCustomType = value; }}
}

public class CManagedRowData : ICellControlRowData
{
    protected CellControlsDictionary m_dictColumnControls;
    /// <summary>
    /// Keyed by the column object reference, since CManagedColData doesn't override Equals; two
    /// distinct column objects with the same Id are separate keys, and each key holds a list of
    /// colors.
    /// </summary>
    protected Dictionary<CManagedColData,List<Color>> m_customCellBackColors;
    protected Dictionary<CManagedColData,Color> m_customCellForeColors;
    protected TextDirectionEnum m_TextDirection;
    protected int m_nIndex;
    protected bool m_bFilterRowData;
    protected NativeObjectWrapper2 m_objectWrapper;

    // pointer handling & lifetime
    public unsafe CManagedRowData( [MarshalAs(UnmanagedType.U1)] bool bAutoDeleteNative ) 
    {
        // The bool becomes 1 or 0 for the wrapper's second argument; the pointer starts null and
        // is set later through NativeObject.
        m_objectWrapper       = new NativeObjectWrapper2( (void*)0, bAutoDeleteNative ? 1 : 0 );
        m_dictColumnControls  = new CellControlsDictionary();
        m_customCellBackColors= new Dictionary<CManagedColData,List<Color>>();
        m_customCellForeColors= new Dictionary<CManagedColData,Color>();
        m_TextDirection       = TextDirectionEnum.Normal;

        // -1 marks a row that has not been placed yet.
        m_nIndex              = -1;
        m_bFilterRowData      = false;
    }

    /// <summary>
    /// The parameterless form passes false, so the wrapper receives 0 for its auto-delete argument.
    /// </summary>
    public CManagedRowData() : this(false) {}

#region properties
    public unsafe void* NativeObject { get { return m_objectWrapper.NativeObject; } 
                                       set { m_objectWrapper.NativeObject = value; } }

    /// <summary>
    /// Returns the live dictionary, not a copy, so callers add and remove cell controls in place;
    /// the same holds for both color dictionaries below.
    /// </summary>
    public virtual CellControlsDictionary RowControls { get { return m_dictColumnControls; } }

    public virtual Dictionary<CManagedColData,List<Color>> CellBackColors
    { get { return m_customCellBackColors; } }

    public virtual Dictionary<CManagedColData,Color> CellForeColors
    { get { return m_customCellForeColors; } }

    /// <summary>
    /// Starts as Normal in the constructor.
    /// </summary>
    public virtual TextDirectionEnum TextDirection
    { get { return m_TextDirection; } set { m_TextDirection = value;} }

    public int Index
    { get { return m_nIndex; } 
      set { m_nIndex = value; }}
 
    /// <summary>
    /// Defaults to false; like the column flags, it is marshalled as one byte for native callers.
    /// </summary>
    public bool FilterRowData
    { [return: MarshalAs( UnmanagedType.U1 )] get { return m_bFilterRowData; } 
      [param: MarshalAs( UnmanagedType.U1 )] set { m_bFilterRowData = value; } }
#endregion properties
}
