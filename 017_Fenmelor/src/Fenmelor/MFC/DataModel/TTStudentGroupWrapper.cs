using System;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.MFC.DataModel
{
    public unsafe class TTStudentGroupWrapper : pn, ITTStudentGroup
    {

        public virtual bool Valid
        {
            get { return IsValid(); }
        }

        public TTStudentGroupWrapper(CSulergruppe* pSG, int DatenArt)
            : base(pSG, DatenArt)
        { }

        /// <summary>
        /// Equal to any ITTStudentGroup with the same case sensitive Name; the other group's Name
        /// must not be null.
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
    }
}
