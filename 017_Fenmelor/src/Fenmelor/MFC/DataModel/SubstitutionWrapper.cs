/*
 * Wraps a native substitution. The constructor gives it the native-wrapper context, and
 * CreateSubstitution replaces that with the caller's context. Id, the lesson, the subject and the
 * classes are read from the native record on access. Absentee and Substitute first return a
 * wrapper held in their fields and otherwise wrap the native teacher pointers.
 */
using Fenmelor.DataModel;
using Fenmelor.Util;
using Fenmelor.FrameworkExtensions;
using Fenmelor.FrameworkExtensions.Collections;
using Wpf = System.Windows;
using System.Windows.Forms;

namespace Fenmelor.MFC.DataModel
{
    public class SubstitutionWrapper : SubstitutionWrapperBase, ISubstitution
    {
        unsafe public SubstitutionWrapper(CVertretung *pVtr) : base(pVtr)
        {
            Context = ObjectContext.NativeWrappers;
        }

        unsafe public static SubstitutionWrapper CreateSubstitution(CVertretung* pVtr, IObjectContext pContext)
        {
            SubstitutionWrapper pWrapper = SubstitutionWrapperFactory.GetInstance().GetWrapper(pVtr, 1);
            pWrapper.Context = pContext;
            return pWrapper;
        }
        unsafe public override int Id { get { return (*(CVertretung*)m_pObject).iId; } }
        /// <summary>
        /// If m_pAbsenteeWrapper is null, the native replaced teacher is wrapped and given this
        /// substitution's context. Null comes back when that pointer is null too.
        /// </summary>
        unsafe public virtual ISchedulableResource Absentee { get { ISchedulableResource pResource = m_pAbsenteeWrapper; if (pResource != null) { return pResource; } CLe* pLe = (*(CVertretung*)m_pObject).pErsetzptLe; if (pLe != null) { ITeacher pWrapper = TeacherWrapperFactory.GetInstance().GetWrapper(pLe, 1); pWrapper.Context = Context; return pWrapper; } return null; } }
        /// <summary>
        /// Same lookup as Absentee, but for the native replacing teacher.
        /// </summary>
        unsafe public virtual ISchedulableResource Substitute { get { ISchedulableResource pResource = m_pSubstituteWrapper; if (pResource != null) { return pResource; } CLe* pLe = (*(CVertretung*)m_pObject).pErsetzendLe; if (pLe != null) { ITeacher pWrapper = TeacherWrapperFactory.GetInstance().GetWrapper(pLe, 1); pWrapper.Context = Context; return pWrapper; } return null; } }
        unsafe public virtual ILessonTT LessonTT { get { return DataUtil.GetWrapper(global::Module1.GetSubstitutionLesson(m_pObject, 0)); } }
        /// <summary>
        /// The new subject takes precedence, and the old one is used only when no new subject is
        /// set.
        /// </summary>
        unsafe public virtual ISubject Subject { get { CVertretung* pVtr = m_pObject; CFa* pFa = (*pVtr).pVtrNeuesFach; if (pFa == null) { pFa = (*pVtr).pVtrAltesFach; } return DataUtil.GetWrapper(pFa); } }
        /// <summary>
        /// The classes of the substitution.
        /// </summary>
        unsafe public virtual System.Collections.Generic.IEnumerable<IClass> Classes => NativeElementList.Wrap(&m_pObject->m_arKlassen, 'K', p => DataUtil.GetWrapper((CKla*)p));
        /// <summary>
        /// When set, these fields take precedence over the native teacher pointers in Absentee and
        /// Substitute.
        /// </summary>
        protected ISchedulableResource m_pAbsenteeWrapper;
        protected ISchedulableResource m_pSubstituteWrapper;
    }
}
