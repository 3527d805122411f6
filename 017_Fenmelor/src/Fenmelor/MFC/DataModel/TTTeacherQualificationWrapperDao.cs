#region using

using System.Collections.Generic;
using System.Linq;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Notification;
using Fenmelor.Util;
using Fenmelor.MFC.Services;

#endregion

namespace Fenmelor.MFC.DataModel
{
    public partial class TTTeacherQualificationWrapperDao : Fenmelor.Model.Timetabling.ITTTeacherQualificationDao
    {
        /// <summary>
        /// These are raw native pointers that the garbage collector does not track. The data they
        /// point to must stay valid while this object uses them.
        /// </summary>
        private unsafe CElementDaten* m_pLeDatUser;
        private unsafe CElementDaten* m_pFaDatUser;
        private unsafe CElementDaten* m_pFachGruppeDatUser;
        private int m_datenArt;

        /// <summary>
        /// Over the teachers, subjects and subject groups of the school data (DatenArt 0).
        /// </summary>
        public unsafe TTTeacherQualificationWrapperDao()
        {
            m_pLeDatUser = Module1.GetElementDaten('L', CEnvironmentService.MainDatenArt);
            m_pFaDatUser = Module1.GetElementDaten('F', CEnvironmentService.MainDatenArt);
            m_pFachGruppeDatUser = Module1.GetElementDaten('f', CEnvironmentService.MainDatenArt);
        }

        /// <summary>
        /// The teacher is found by name; an unknown teacher has none.
        /// </summary>
        public virtual unsafe IEnumerable<ITTTeacherQualification> GetQualificationsForTeacher(ITTTeacher teacher)
        {
            return GetQualifications((NativeTeacher*)NativeElementList.GetByName(m_pLeDatUser, teacher.Name, p => true, p => p));
        }

        /// <summary>
        /// The qualifications of all teachers that name the subject or a subject group holding it.
        /// </summary>
        public virtual unsafe IEnumerable<ITTTeacherQualification> GetQualificationsForSubject(ITTSubject subject)
        {
            return NativeElementList.GetAll(m_pLeDatUser, p => true, p => p).SelectMany(p => GetQualifications((NativeTeacher*)p)).Where(q => q.QualifiesForSubject(subject)).ToList();
        }

        /// <summary>
        /// The qualification records the native teacher keeps, in their order.
        /// </summary>
        internal unsafe List<ITTTeacherQualification> GetQualifications(NativeTeacher* pTeacher)
        {
            var result = new List<ITTTeacherQualification>();
            for (int i = 0; pTeacher != null && i < pTeacher->m_arLBef.m_nSize; i++)
            {
                result.Add(new TTTeacherQualificationWrapper((LBef*)pTeacher->m_arLBef[i], m_pFaDatUser, m_pFachGruppeDatUser, m_datenArt));
            }
            return result;
        }
    }
}
