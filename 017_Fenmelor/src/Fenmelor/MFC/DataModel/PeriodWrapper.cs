using Fenmelor.DataModel;
using Fenmelor.Util;
using Fenmelor.FrameworkExtensions;
using Fenmelor.FrameworkExtensions.Collections;
using Wpf = System.Windows;
using System.Windows.Forms;

namespace Fenmelor.MFC.DataModel
{
    public partial class TimetablePeriodWrapper : PeriodWrapperBase, IPeriod
    {
        /// <summary>
        /// A period wrapper built directly starts in the NativeWrappers context.
        /// </summary>
        unsafe public TimetablePeriodWrapper(CSpStu* pSpStu) : base(pSpStu)
        {
            Context = ObjectContext.NativeWrappers ;
        }
    }
}
