/*
 * Extends the subject element for the administration interfaces with a group name, a flag read
 * from statistic code '0', a validity check and name-based equality. Instances are obtained
 * through SubjectWrapperStore by CreateSubject, which also attaches the object context.
 */
using System;
using Fenmelor.Util;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.MFC.Services;

namespace Fenmelor.MFC.DataModel
{
    public class SubjectWrapper : SubjectElement, ISubject, Fenmelor.DataModel.ISubject
    {
        public static unsafe SubjectWrapper CreateSubject(NativeSubject* pFa, Fenmelor.DataModel.IObjectContext pContext)
        {
            // Obtains the wrapper from SubjectWrapperStore with 1 as second argument; if the store
            // returns an existing wrapper, its Context is replaced by this call's context.
            SubjectWrapper subject = SubjectWrapperStore.GetInstance().GetWrapper(pFa, 1);
            subject.Context = pContext;
            return subject;
        }

        /// <summary>
        /// The name of the subject's group; empty for none.
        /// </summary>
        public virtual unsafe string SubjectGroup
        {
            get { return NetUtils.ConvertCStringToManaged(&NativeObject->m_atlFachgruppe); }
            // Writes the managed string into the native m_atlFachgruppe field through
            // ConvertManagedToCString.
            set { NetUtils.ConvertManagedToCString(&NativeObject->m_atlFachgruppe, value); }
        }

        public unsafe SubjectWrapper(NativeSubject* pSubject, int DatenArt) : base(pSubject, DatenArt) { }

        /// <summary>Statistic code '0' marks an element that WebUntis leaves out.</summary>
        public virtual bool WebUntisExclude => IsStatistikKzSet('0');

        public virtual bool Valid
        {
            get
            {
                // Delegates to the handle's IsValid, which checks the pointer and the data source
                // token.
                return IsValid();
            }
        }

        public override bool Equals(object obj)
        {
            // Equality is by Name against any ITTSubject, so two different records named "M"
            // compare equal; GetHashCode below hashes Name to match.
            if (obj is ITTSubject)
            {
                if (((ITTSubject)obj).Name.Equals(Name))
                {
                    return true;
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }
    }
}
