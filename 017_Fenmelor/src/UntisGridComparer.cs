/*
 * Sorts C1FlexGrid Row objects by converting each row's UserData into a native grid-row pointer
 * and letting the subclass compare the two pointers. Rows where either UserData is null compare as
 * equal.
 */
using System.Collections.Generic;
using System.Collections;
using C1.Win.C1FlexGrid;
using Fenmelor.Util;

public abstract class UntisGridComparer : IComparer
{
    protected unsafe abstract int Compare(CUntisGridRow* pRowX, CUntisGridRow* pRowY);

    public virtual int Compare(object x, object y)
    {

        // An argument that is not a Row throws InvalidCastException here.
        Row RowX = (Row)x;
        Row RowY = (Row)y;

        if (RowX.UserData != null && RowY.UserData != null)
        {
            unsafe
            {
                CUntisGridRow* pNodeX = NetUtils.ToUntisGridRow(RowX.UserData);
                CUntisGridRow* pNodeY = NetUtils.ToUntisGridRow(RowY.UserData);

                return Compare(pNodeX, pNodeY);
            }
        }

        return 0;
    }

    protected unsafe CUntisGridRow* GetGridRow(Row row)
    {
        return NetUtils.ToUntisGridRow(row.UserData);
    }
}
