/*
 * Wraps a native timetable element filter. The factory method gets the wrapper for the pointer
 * from the shared factory and then assigns the caller's context to it.
 */
using Fenmelor.DataModel;
using Fenmelor.Util;
using Fenmelor.FrameworkExtensions;
using Fenmelor.FrameworkExtensions.Collections;
using Wpf = System.Windows;
using System.Windows.Forms;

namespace Fenmelor.MFC.DataModel
{
    public class TTElementFilterWrapper : TTElementFilterWrapperBase, ITTElementFilter
    {
        unsafe public static TTElementFilterWrapper CreateTTElementFilter(CSpElementFilter* pSpElementFilter, IObjectContext pContext)
        {
            TTElementFilterWrapper pWrapper = TTElementFilterWrapperFactory.GetInstance().GetWrapper(pSpElementFilter, 1);
            pWrapper.Context = pContext;
            return pWrapper;
        }
    }
}
