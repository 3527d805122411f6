/*
 * Supplies ids and sort keys for new elements from a native element database, which returns them
 * in pairs. Each getter returns its cached half and then marks it used with -1. A new pair is
 * fetched only when the requested half is used up. So GetNewId followed by GetNewSortKey share one
 * pair, while two GetNewId calls fetch two pairs and drop the first sort key.
 */
using Fenmelor.FrameworkExtensions.Profile;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;

internal partial class Db_ElementIdProvider : IIdProvider
{
    private unsafe CDb_Element* m_pDbElement = null;
    private int m_nextId = -1;
    private int m_nextSortKey = -1;

    public unsafe Db_ElementIdProvider(CDb_Element* pDbElement)
    { 
        this.m_pDbElement = pDbElement;
        this.m_nextId = -1;
        this.m_nextSortKey = -1;
    }

    public virtual int GetNewId() 
    {
        if (m_nextId < 0) // Not initialized yet?
        { 
            GetNewPair(); 
        }

        int ret = this.m_nextId;
        m_nextId = -1; // Reset

        return ret;    
    }

    public virtual int GetNewSortKey()
    {
        if (m_nextSortKey < 0) // Not initialized yet?
        { 
            GetNewPair(); 
        }

        int ret = this.m_nextSortKey;
        m_nextSortKey = -1; // Reset

        return ret;

    }

    /// <summary>
    /// Used ids and sort keys are not recorded, and Clear does nothing, so values come only from
    /// the native database.
    /// </summary>
    public virtual void AddUsedId(int id) {}
    public virtual void AddUsedSortKey(int id) {}

    public virtual void Clear(){}

    /// <summary>
    /// Fetches the next free id and sort key from the native element database.
    /// </summary>
    private unsafe void GetNewPair()
    {
        int id, sortKey;
        Module1.GetNewPair(m_pDbElement, &id, &sortKey);
        m_nextId = id;
        m_nextSortKey = sortKey;
    }
}
