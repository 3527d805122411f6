/*
 * Pairs a data-model element with a sum string in a value type, so each copy carries its own two
 * fields.
 */
using System;

namespace Fenmelor.Forms.Controls
{
    public struct UntMatrixElementCompareInfo
    {
         public Fenmelor.DataModel.IElement Element;
        public String SumString;

                    public UntMatrixElementCompareInfo(Fenmelor.DataModel.IElement element, String sumStr)
        {
            Element = element;
            SumString = sumStr;
        }

    }
}
