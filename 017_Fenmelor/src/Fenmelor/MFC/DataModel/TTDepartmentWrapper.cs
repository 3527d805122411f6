/*
 * Adapts the department element to the timetabling department interface, adding Valid and
 * replacing address-based equality with comparison by Name.
 */
using System;
using Fenmelor.Util;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.MFC.Services;

namespace Fenmelor.MFC.DataModel
{
    public class TTDepartmentWrapper : DepartmentElement, ITTDepartment
    {
        public unsafe TTDepartmentWrapper(NativeDepartment* pDepartment, int DatenArt) : base(pDepartment, DatenArt) { }

        public virtual bool Valid
        {
            get
            {
                // Defers to IsValid from NativeDepartmentHandle.
                return IsValid();
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is ITTDepartment)
            {
                // Uses string.Equals, an ordinal case-sensitive test, so "a" and "A" are different
                // departments.
                if (((ITTDepartment)obj).Name.Equals(Name))
                {
                    return true;
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Hashes Name so that equal names give equal hash codes.
            return Name.GetHashCode();
        }
    }
}
