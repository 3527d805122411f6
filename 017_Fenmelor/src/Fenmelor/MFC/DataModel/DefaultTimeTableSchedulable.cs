/*
 * Wraps a native time entry as a schedulable. CreateSchedulable gets the wrapper for the pointer
 * from the shared factory and then attaches the lesson pointer, which the constructor does not
 * set. Resources are exposed from a bindable list field.
 */
using System.Collections.Generic;
using Fenmelor.DataModel;
using Fenmelor.FrameworkExtensions;
using Fenmelor.FrameworkExtensions.Collections;
using Wpf = System.Windows;
using System.Windows.Forms;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
    public partial class DefaultTimeTableSchedulable : DefaultTimeTableSchedulableBase, ISchedulable
    {
        unsafe public DefaultTimeTableSchedulable(CUZeit* pUZeit) : base(pUZeit) { }
        unsafe public static DefaultTimeTableSchedulable CreateSchedulable(CUZeit* pUZeit, CUnt* pUnt)
        {
            DefaultTimeTableSchedulable pWrapper = DefaultTimeTableSchedulableFactory.GetInstance().GetWrapper(pUZeit, 1);
            // The lesson pointer is set only here, so a wrapper built straight through the
            // constructor has none.
            pWrapper.m_pUnt = pUnt;
            return pWrapper;
        }
        public virtual IEnumerable<ISchedulableResource> Resources { get { return m_pSchedulableResources; } }
        protected BindingListEx<ISchedulableResource> m_pSchedulableResources;
        unsafe protected CUnt* m_pUnt;
    }
}
