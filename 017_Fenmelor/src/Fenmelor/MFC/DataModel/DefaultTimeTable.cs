/*
 * A time table with no native object behind it. Its Id is always 0 and Destroy does nothing. Its
 * context is a plain settable field, and its schedulables sit in a bindable list. The protected
 * constructor wires that list's change notifications to SchedulablesListChanged.
 */
using System.Collections.Generic;
using Fenmelor.DataModel;
using Fenmelor.FrameworkExtensions.Collections;
using System.ComponentModel;

namespace Fenmelor.MFC.DataModel
{
    public partial class DefaultTimeTable : ITimeTable
    {
        protected DefaultTimeTable()
        {
            m_pContext = null;
            m_pSchedulables = new BindingListEx<ISchedulable>();
            // The handler is attached as soon as the list is created, so every change the list
            // reports reaches it.
            m_pSchedulables.ListChanged += new ListChangedEventHandler(SchedulablesListChanged);
        }
        public virtual int Id { get { return 0; } }
        public virtual IObjectContext Context { get { return m_pContext; } set { m_pContext = value; } }
        public virtual IEnumerable<ISchedulable> Schedulables { get { return m_pSchedulables; } }
        public virtual void  Destroy() { }
        protected IObjectContext m_pContext;
        protected BindingListEx<ISchedulable> m_pSchedulables;
    }
}
