/*
 * Extends the subject-group element with its timetabling subjects and switches equality to names.
 * Two wrappers with equal names are equal even over different native objects, unlike the address
 * comparison of the base wrapper. Subjects wraps the native m_arElemente list as kind 'F' and
 * creates a TTSubjectWrapper with this wrapper's DatenArt for each entry.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;

namespace Fenmelor.MFC.DataModel 
{
    public unsafe class TTSubjectGroupWrapper : SubjectGroupElement, Model.Timetabling.ITTSubjectGroup
    {
        public TTSubjectGroupWrapper(CFachGruppe* pFachGruppe, int DatenArt) : base(pFachGruppe, DatenArt) { }

        public virtual unsafe IEnumerable<Model.Timetabling.ITTSubject> Subjects => NativeElementList.Wrap(&NativeObject->m_arElemente, 'F', p => (Model.Timetabling.ITTSubject)new TTSubjectWrapper((NativeSubject*)p, DatenArt));

        public virtual bool Valid => IsValid();

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj) 
        { 
            Model.Timetabling.ITTSubjectGroup pc = obj as Model.Timetabling.ITTSubjectGroup;
            if (pc != null) { if (pc.Name.Equals(Name)) { return true; } }
            
            return false;
        }
        
        public override int GetHashCode() 
        { 
            return Name.GetHashCode(); 
        }
    }
}
