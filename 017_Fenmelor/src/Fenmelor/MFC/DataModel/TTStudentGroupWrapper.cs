/*
 * Timetabling view of a native student group. Classes and students come from the record's
 * m_arElemente array through kind letters 'K' and 'T', and each entry is wrapped in a TT wrapper
 * built with this group's DatenArt. Two groups are equal when their names match, and the hash
 * follows Name.
 */
using System.Collections.Generic;
using System;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.MFC.DataModel
{
    public unsafe class TTStudentGroupWrapper : DataElement, ITTStudentGroup
    {

        public virtual unsafe IEnumerable<ITTClass> Classes => NativeElementList.Wrap(&NativeObject->m_arElemente, 'K', p => (ITTClass)new TTClassWrapper((ClassRecord*)p, DatenArt));

        public virtual unsafe IEnumerable<ITTStudent> Students => NativeElementList.Wrap(&NativeObject->m_arElemente, 'T', p => (ITTStudent)new TTStudentWrapper((CStudent*)p, DatenArt));

        public virtual bool Valid
        {
            get { return IsValid(); }
        }

        public TTStudentGroupWrapper(CSulergruppe* pSG, int DatenArt)
            : base(pSG, DatenArt)
        { }

        /// <summary>
        /// Equality by Name replaces the base class's address comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            ITTStudentGroup d = obj as ITTStudentGroup;
            if (d != null)
            {
                return d.Name.Equals(this.Name);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }
    }
}
