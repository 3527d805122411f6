/*
 * Presents a native student group through two interface families. Classes and students come from
 * the record's m_arElemente array, passed to NativeElementList.Wrap with kind letter 'K' for
 * classes or 'T' for students and a converter for each entry. Two groups compare equal when their
 * names match, and the hash follows Name so the two agree.
 */
using System.Collections.Generic;
using System;
using Fenmelor.Model.Administration;
using Fenmelor.Util;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.MFC.DataModel
{
    public unsafe class StudentGroupWrapper : DataElement, IStudentGroup, Fenmelor.DataModel.IStudentGroup
    {
        public static StudentGroupWrapper CreateStudentGroup(CSulergruppe* pSulergruppe, Fenmelor.DataModel.IObjectContext pContext)
        {
            // The caller's context is written onto whatever wrapper the manager returns, replacing
            // any context set earlier.
            StudentGroupWrapper group = WrapperManager<StudentGroupWrapper, CSulergruppe>.GetInstance().GetWrapper(pSulergruppe, 1);
            group.Context = pContext;
            return group;
        }

        /// <summary>
        /// The explicit interface version converts entries through DataUtil.GetWrapper. The public
        /// Classes constructs ClassWrapper objects directly with this group's DatenArt.
        /// </summary>
        IEnumerable<Fenmelor.DataModel.IClass> Fenmelor.DataModel.IStudentGroup.Classes => NativeElementList.Wrap(&NativeObject->m_arElemente, 'K', p => DataUtil.GetWrapper((ClassRecord*)p));

        public virtual Fenmelor.DataModel.ISubject Subject => DataUtil.GetWrapper((NativeSubject*)NativeObject->m_pFach);

        public virtual unsafe IEnumerable<IClass> Classes => NativeElementList.Wrap(&NativeObject->m_arElemente, 'K', p => (IClass)new ClassWrapper((ClassRecord*)p, DatenArt));

        /// <summary>
        /// Entries tagged 'T' are cast to CStudent, so the kind letter must match the record's real
        /// type.
        /// </summary>
        public virtual unsafe IEnumerable<IStudent> Students => NativeElementList.Wrap(&NativeObject->m_arElemente, 'T', p => (IStudent)new StudentWrapper((CStudent*)p, DatenArt));

        public virtual bool Valid
        {
            get { return IsValid(); }
        }

        public StudentGroupWrapper(CSulergruppe* pSG, int DatenArt)
            : base(pSG, DatenArt)
        { }

        public override bool Equals(object obj)
        {
            IStudentGroup d = obj as IStudentGroup;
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
