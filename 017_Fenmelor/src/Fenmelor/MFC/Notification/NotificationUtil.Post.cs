using Fenmelor.Notification;
using Fenmelor.Util;

namespace Fenmelor.MFC.Notification {
    /// <summary>
    /// The other half of NotificationUtil: the Notify* overloads that post a native record's change to the
    /// notification centre.
    /// </summary>
    public partial class NotificationUtil
    {
        /// <summary>
        /// The record goes through DataUtil.GetWrapper, and the wrapper is posted with the action and the
        /// native sender. The centre holds administration entities, as the data model's wrappers are, so the wrapper
        /// is posted as one; a wrapper that is none posts nothing. bNotifySender: whether the sender is told
        /// as well; the centre's notices carry no such flag (its subscribers leave out a sender themselves).
        /// </summary>
        public static unsafe void NotifyTermChanged(CObject* pSender, CPeriode* pEntity, CausingAction action, int bNotifySender)
        {
            Post(DataUtil.GetWrapper(pEntity), action, pSender);
        }

        public static unsafe void NotifyElementChanged(CObject* pSender, CElement* pEntity, CausingAction action, int bNotifySender)
        {
            Post(DataUtil.GetWrapper(pEntity), action, pSender);
        }

        public static unsafe void NotifyLessonChanged(CObject* pSender, CUnt* pEntity, CausingAction action, int bNotifySender)
        {
            Post(DataUtil.GetWrapper(pEntity), action, pSender);
        }

        public static unsafe void NotifySpStuChanged(CObject* pSender, CSpStu* pEntity, CausingAction action, int bNotifySender)
        {
            Post(DataUtil.GetWrapper(pEntity), action, pSender);
        }

        public static unsafe void NotifyClassChanged(CObject* pSender, CKla* pEntity, CausingAction action, int bNotifySender)
        {
            Post(DataUtil.GetWrapper(pEntity), action, pSender);
        }

        public static unsafe void NotifyTeacherChanged(CObject* pSender, CLe* pEntity, CausingAction action, int bNotifySender)
        {
            Post(DataUtil.GetWrapper(pEntity), action, pSender);
        }

        public static unsafe void NotifyRoomChanged(CObject* pSender, CRaum* pEntity, CausingAction action, int bNotifySender)
        {
            Post(DataUtil.GetWrapper(pEntity), action, pSender);
        }

        public static unsafe void NotifyStudentChanged(CObject* pSender, CStudent* pEntity, CausingAction action, int bNotifySender)
        {
            Post(DataUtil.GetWrapper(pEntity), action, pSender);
        }

        public static unsafe void NotifySubjectChanged(CObject* pSender, CFa* pEntity, CausingAction action, int bNotifySender)
        {
            Post(DataUtil.GetWrapper(pEntity), action, pSender);
        }

        public static unsafe void NotifySubstitutionChanged(CObject* pSender, CVertretung* pEntity, CausingAction action, int bNotifySender)
        {
            Post(DataUtil.GetWrapper(pEntity), action, pSender);
        }

        /// <summary>
        /// A null department is all departments (DataUtil.GetWrapper's answer for it), which is no entity
        /// of the centre's, so nothing is posted for it.
        /// </summary>
        public static unsafe void NotifyDepartmentChanged(CObject* pSender, CAbt* pEntity, CausingAction action, int bNotifySender)
        {
            Post(DataUtil.GetWrapper(pEntity), action, pSender);
        }

        /// <summary>
        /// The array forms: the native arrays are MFC pointer arrays of element records, and each element is
        /// posted by itself.
        /// </summary>
        public static unsafe void NotifyJsTmEntitiesChanged(CObject* pSender, CJsTm* arEntities, CausingAction action, int bNotifySender)
        {
            NotifyEntitiesChanged(pSender, (CPtrArray*)arEntities, action, bNotifySender);
        }

        public static unsafe void NotifyKGsEntitiesChanged(CObject* pSender, CKGs* arEntities, CausingAction action, int bNotifySender)
        {
            NotifyEntitiesChanged(pSender, (CPtrArray*)arEntities, action, bNotifySender);
        }

        public static unsafe void NotifyOPEntitiesChanged(CObject* pSender, COP* arEntities, CausingAction action, int bNotifySender)
        {
            NotifyEntitiesChanged(pSender, (CPtrArray*)arEntities, action, bNotifySender);
        }

        public static unsafe void NotifyJsRsEntitiesChanged(CObject* pSender, CJsRs* arEntities, CausingAction action, int bNotifySender)
        {
            NotifyEntitiesChanged(pSender, (CPtrArray*)arEntities, action, bNotifySender);
        }

        private static unsafe void NotifyEntitiesChanged(CObject* pSender, CPtrArray* arEntities, CausingAction action, int bNotifySender)
        {
            for (int i = 0; i < arEntities->m_nSize; i++)
            {
                NotifyElementChanged(pSender, (CElement*)(*arEntities)[i], action, bNotifySender);
            }
        }

        private static unsafe void Post(object wrapper, CausingAction action, CObject* pSender)
        {
            Fenmelor.Util.Notification.Post(wrapper as Fenmelor.Model.Administration.IEntity, action, pSender);
        }
    }
}
