/*
 * Connects native entity pointers with the managed NotificationCenter singleton. The
 * three-argument Notify methods forward to four-argument overloads with 0 as the last argument.
 * Subscribe and GetLatest methods first use reflection to find a managed wrapper type, taken from
 * the DataUtil.GetWrapper overload that accepts the native pointer type, and then pass that type
 * to the centre. GetLatest methods then turn the event's entity back into a native pointer through
 * the GetNative helpers. Each step returns null, or does nothing, when a type, a record or a
 * matching wrapper is missing, so callers must check the result.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Fenmelor.DataModel;
using Fenmelor.Notification;
using Fenmelor.Util;

namespace Fenmelor.MFC.Notification {
    public partial class NotificationUtil
    {
        /// <summary>
        /// Converts the type to its pointer type if it is not one already, then looks for a public
        /// DataUtil.GetWrapper overload whose only parameter is exactly that type. For example,
        /// typeof(CKla) becomes CKla*, and the result is the declared return type of
        /// GetWrapper(CKla*). If no such overload exists it returns null, and every Subscribe and
        /// GetLatest method that depends on it quietly does nothing.
        /// </summary>
        protected static Type GetInterfaceType(Type nativeType)
        {
            if (!nativeType.IsPointer)
            {
                nativeType = nativeType.MakePointerType();
            }
            List<Type> argTypes = new List<Type>();
            argTypes.Add(nativeType);
            MethodInfo getWrapperMethod = typeof(DataUtil).GetMethod("GetWrapper", argTypes.ToArray());
            if (getWrapperMethod != null)
            {
                return getWrapperMethod.ReturnType;
            }
            return null;
        }
        
        /// <summary>
        /// Forwards to the four-argument overload with 0 as the final argument. Every other
        /// three-argument Notify method below follows the same pattern.
        /// </summary>
        public static unsafe void NotifyTermChanged(CObject* pSender, CPeriode* pEntity, CausingAction action)
        {
            NotifyTermChanged(pSender, pEntity, action, 0);
        }
        
        public static unsafe CFa* GetNativeSubject(object objectWrapper)
        {
            // IsSubclassOf is false for the type itself, so an object whose exact runtime type is
            // NativeSubjectWrapper gives null; only types derived from it are unwrapped. A null
            // objectWrapper throws from GetType instead of returning null.
            if (objectWrapper.GetType().IsSubclassOf(typeof(NativeSubjectWrapper)))
            {
                return ((NativeSubjectWrapper)objectWrapper).NativeObject;
            }
            return null;
        }
        
        public static unsafe void NotifyElementChanged(CObject* pSender, CElement* pEntity, CausingAction action)
        {
            NotifyElementChanged(pSender, pEntity, action, 0);
        }
        
        public static unsafe void NotifyLessonChanged(CObject* pSender, CUnt* pEntity, CausingAction action)
        {
            NotifyLessonChanged(pSender, pEntity, action, 0);
        }
        
        /// <summary>
        /// The entity-collection variants pass their pointer argument along unchanged; they add
        /// only the trailing 0.
        /// </summary>
        public static unsafe void NotifyJsTmEntitiesChanged(CObject* pSender, CJsTm* arEntities, CausingAction action)
        {
            NotifyJsTmEntitiesChanged(pSender, arEntities, action, 0);
        }
        
        public static unsafe void NotifyKGsEntitiesChanged(CObject* pSender, CKGs* arEntities, CausingAction action)
        {
            NotifyKGsEntitiesChanged(pSender, arEntities, action, 0);
        }
        
        public static unsafe CKla* GetLatestClass(CausingAction action)
        {
            // Chains three lookups: the wrapper type, the latest recorded event for that type and
            // action, and the native pointer inside the event's entity. If any link is missing,
            // the result is null.
            EntityChangedEventArgs e = GetLatestClassEventArgs(action);
            if (e != null)
            {
                return GetNativeClass(e.Entity);
            }
            return null;
        }
        
        public static unsafe CLe* GetLatestTeacher(CausingAction action)
        {
            EntityChangedEventArgs e = GetLatestTeacherEventArgs(action);
            if (e != null)
            {
                return GetNativeTeacher(e.Entity);
            }
            return null;
        }
        
        public static unsafe CFa* GetLatestSubject(CausingAction action)
        {
            EntityChangedEventArgs e = GetLatestSubjectEventArgs(action);
            if (e != null)
            {
                // An event can exist and still give null here, when its entity's runtime type is
                // not derived from NativeSubjectWrapper.
                return GetNativeSubject(e.Entity);
            }
            return null;
        }
        
        public static unsafe CRaum* GetLatestRoom(CausingAction action)
        {
            EntityChangedEventArgs e = GetLatestRoomEventArgs(action);
            if (e != null)
            {
                return GetNativeRoom(e.Entity);
            }
            return null;
        }
        
        /// <summary>
        /// Looked up by the wrapper type from GetInterfaceType; the centre finds the wrapper under the
        /// administration interface it records it by.
        /// </summary>
        public static EntityChangedEventArgs GetLatestClassEventArgs(CausingAction action)
        {
            // The reflection lookup runs again on every call; nothing is cached.
            Type t = GetInterfaceType(typeof(CKla));
            if (t != null)
            {
                return NotificationCenter.Instance.GetLatestEntityChangedEventArgs(t, action);
            }
            return null;
        }
        
        public static EntityChangedEventArgs GetLatestTeacherEventArgs(CausingAction action)
        {
            // The teacher, subject and room lookups differ from the class lookup only in the
            // native type passed to GetInterfaceType.
            Type t = GetInterfaceType(typeof(CLe));
            if (t != null)
            {
                return NotificationCenter.Instance.GetLatestEntityChangedEventArgs(t, action);
            }
            return null;
        }
        
        public static EntityChangedEventArgs GetLatestSubjectEventArgs(CausingAction action)
        {
            Type t = GetInterfaceType(typeof(CFa));
            if (t != null)
            {
                return NotificationCenter.Instance.GetLatestEntityChangedEventArgs(t, action);
            }
            return null;
        }
        
        public static EntityChangedEventArgs GetLatestRoomEventArgs(CausingAction action)
        {
            Type t = GetInterfaceType(typeof(CRaum));
            if (t != null)
            {
                return NotificationCenter.Instance.GetLatestEntityChangedEventArgs(t, action);
            }
            return null;
        }
        
        /// <summary>
        /// A null result can mean either that the object is not of a type derived from
        /// NativeSubstitutionWrapper or that the wrapper's NativeObject is itself null; callers
        /// cannot tell which.
        /// </summary>
        public static unsafe CVertretung* GetNativeSubstitution(object objectWrapper)
        {
            if (objectWrapper.GetType().IsSubclassOf(typeof(NativeSubstitutionWrapper)))
            {
                return ((NativeSubstitutionWrapper)objectWrapper).NativeObject;
            }
            return null;
        }
        
        /// <summary>
        /// GetLatestClass uses this to turn the entity of the returned event back into a CKla
        /// pointer.
        /// </summary>
        public static unsafe CKla* GetNativeClass(object objectWrapper)
        {
            if (objectWrapper.GetType().IsSubclassOf(typeof(NativeClassWrapper)))
            {
                return ((NativeClassWrapper)objectWrapper).NativeObject;
            }
            return null;
        }
        
        public static unsafe CLe* GetNativeTeacher(object objectWrapper)
        {
            if (objectWrapper.GetType().IsSubclassOf(typeof(NativeTeacherWrapper)))
            {
                return ((NativeTeacherWrapper)objectWrapper).NativeObject;
            }
            return null;
        }
        
        public static unsafe CRaum* GetNativeRoom(object objectWrapper)
        {
            if (objectWrapper.GetType().IsSubclassOf(typeof(NativeRoomWrapper)))
            {
                return ((NativeRoomWrapper)objectWrapper).NativeObject;
            }
            return null;
        }
        
        /// <summary>
        /// Registers the handler under the wrapper type found for CKla. If DataUtil has no
        /// GetWrapper(CKla*) overload, the handler is dropped without any error, and the only sign
        /// is that events never arrive.
        /// </summary>
        public static void SubscribeClassNotifications(EntityChangedEventHandler eventHandler)
        {
            Type t = GetInterfaceType(typeof(CKla));
            if (t != null)
            {
                NotificationCenter.Instance.SubscribeEntityNotifications(eventHandler, t);
            }
        }
        
        public static void SubscribeTeacherNotifications(EntityChangedEventHandler eventHandler)
        {
            Type t = GetInterfaceType(typeof(CLe));
            if (t != null)
            {
                NotificationCenter.Instance.SubscribeEntityNotifications(eventHandler, t);
            }
        }
        
        public static void SubscribeSubjectNotifications(EntityChangedEventHandler eventHandler)
        {
            Type t = GetInterfaceType(typeof(CFa));
            if (t != null)
            {
                NotificationCenter.Instance.SubscribeEntityNotifications(eventHandler, t);
            }
        }
        
        public static void SubscribeRoomNotifications(EntityChangedEventHandler eventHandler)
        {
            Type t = GetInterfaceType(typeof(CRaum));
            if (t != null)
            {
                NotificationCenter.Instance.SubscribeEntityNotifications(eventHandler, t);
            }
        }
        
        public static unsafe CUnt* GetNativeLesson(object objectWrapper)
        {
            if (objectWrapper.GetType().IsSubclassOf(typeof(NativeLessonWrapper)))
            {
                return ((NativeLessonWrapper)objectWrapper).NativeObject;
            }
            return null;
        }
        
        /// <summary>
        /// Returns the CKlaLeZuord pointer held by any wrapper whose type derives from
        /// NativeClassTeacherAssignmentWrapper, and null for any other object.
        /// </summary>
        public static unsafe CKlaLeZuord* GetNativeClassTeacherAssignment(object objectWrapper)
        {
            if (objectWrapper.GetType().IsSubclassOf(typeof(NativeClassTeacherAssignmentWrapper)))
            {
                return ((NativeClassTeacherAssignmentWrapper)objectWrapper).NativeObject;
            }
            return null;
        }
        
        public static void SubscribeLessonNotifications(EntityChangedEventHandler eventHandler)
        {
            Type t = GetInterfaceType(typeof(CUnt));
            if (t != null)
            {
                NotificationCenter.Instance.SubscribeEntityNotifications(eventHandler, t);
            }
        }
        
        public static void SubscribeClassTeacherAssignmentNotifications(EntityChangedEventHandler eventHandler)
        {
            Type t = GetInterfaceType(typeof(CKlaLeZuord));
            if (t != null)
            {
                NotificationCenter.Instance.SubscribeEntityNotifications(eventHandler, t);
            }
        }
        
        /// <summary>
        /// Follows the same three-step chain as GetLatestClass, with CVertretung as the native
        /// type.
        /// </summary>
        public static unsafe CVertretung* GetLatestSubstitution(CausingAction action)
        {
            EntityChangedEventArgs e = GetLatestSubstitutionEventArgs(action);
            if (e != null)
            {
                return GetNativeSubstitution(e.Entity);
            }
            return null;
        }
        
        public static EntityChangedEventArgs GetLatestSubstitutionEventArgs(CausingAction action)
        {
            Type t = GetInterfaceType(typeof(CVertretung));
            if (t != null)
            {
                return NotificationCenter.Instance.GetLatestEntityChangedEventArgs(t, action);
            }
            return null;
        }
        
        /// <summary>
        /// Subscribes only if DataUtil has a GetWrapper(CGang*) overload; otherwise it silently
        /// does nothing, like the other Subscribe methods.
        /// </summary>
        public static void SubscribeGangNotifications(EntityChangedEventHandler eventHandler)
        {
            Type t = GetInterfaceType(typeof(CGang));
            if (t != null)
            {
                NotificationCenter.Instance.SubscribeEntityNotifications(eventHandler, t);
            }
        }
        
        public static unsafe void NotifySpStuChanged(CObject* pSender, CSpStu* pEntity, CausingAction action)
        {
            NotifySpStuChanged(pSender, pEntity, action, 0);
        }
        
        public static unsafe void NotifyClassChanged(CObject* pSender, CKla* pEntity, CausingAction action)
        {
            NotifyClassChanged(pSender, pEntity, action, 0);
        }
        
        public static unsafe void NotifyTeacherChanged(CObject* pSender, CLe* pEntity, CausingAction action)
        {
            NotifyTeacherChanged(pSender, pEntity, action, 0);
        }
        
        public static unsafe void NotifyRoomChanged(CObject* pSender, CRaum* pEntity, CausingAction action)
        {
            NotifyRoomChanged(pSender, pEntity, action, 0);
        }
        
        public static unsafe void NotifyStudentChanged(CObject* pSender, CStudent* pEntity, CausingAction action)
        {
            NotifyStudentChanged(pSender, pEntity, action, 0);
        }
        
        public static unsafe void NotifySubjectChanged(CObject* pSender, CFa* pEntity, CausingAction action)
        {
            NotifySubjectChanged(pSender, pEntity, action, 0);
        }
        
        public static unsafe void NotifySubstitutionChanged(CObject* pSender, CVertretung* pEntity, CausingAction action)
        {
            NotifySubstitutionChanged(pSender, pEntity, action, 0);
        }
        
        /// <summary>
        /// Passes arEntities through unchanged with 0 as the final argument, the same as the JsTm,
        /// KGs and JsRs variants.
        /// </summary>
        public static unsafe void NotifyOPEntitiesChanged(CObject* pSender, COP* arEntities, CausingAction action)
        {
            NotifyOPEntitiesChanged(pSender, arEntities, action, 0);
        }
        
        /// <summary>
        /// Finds the managed wrapper for the native substitution through DataUtil.GetWrapper and
        /// asks the notification centre to remove that entity from its history. If no wrapper comes
        /// back, nothing is removed.
        /// </summary>
        public static unsafe void RemoveSubstitutionFromHistory(CVertretung* pEntity)
        {
            IEntity entity = DataUtil.GetWrapper(pEntity);
            if (entity != null)
            {
                NotificationCenter.Instance.RemoveEntityFromHistory(entity);
            }
        }
        
        /// <summary>
        /// Unwraps only types derived from NativeSpStuWrapper, the same as the other GetNative
        /// helpers.
        /// </summary>
        public static unsafe CSpStu* GetNativeSpStu(object objectWrapper)
        {
            if (objectWrapper.GetType().IsSubclassOf(typeof(NativeSpStuWrapper)))
            {
                return ((NativeSpStuWrapper)objectWrapper).NativeObject;
            }
            return null;
        }
        
        public static void SubscribeSpStuNotifications(EntityChangedEventHandler eventHandler)
        {
            Type t = GetInterfaceType(typeof(CSpStu));
            if (t != null)
            {
                NotificationCenter.Instance.SubscribeEntityNotifications(eventHandler, t);
            }
        }
        
        /// <summary>
        /// The wrapper type is found again on each call, so subscribing several handlers repeats
        /// the reflection lookup each time.
        /// </summary>
        public static void SubscribeStudentNotifications(EntityChangedEventHandler eventHandler)
        {
            Type t = GetInterfaceType(typeof(CStudent));
            if (t != null)
            {
                NotificationCenter.Instance.SubscribeEntityNotifications(eventHandler, t);
            }
        }
        
        public static unsafe void NotifyJsRsEntitiesChanged(CObject* pSender, CJsRs* arEntities, CausingAction action)
        {
            NotifyJsRsEntitiesChanged(pSender, arEntities, action, 0);
        }
        
        public static unsafe void NotifyDepartmentChanged(CObject* pSender, CAbt* pEntity, CausingAction action)
        {
            NotifyDepartmentChanged(pSender, pEntity, action, 0);
        }
        
        /// <summary>
        /// The type found here is the same one that GetLatestSubstitutionEventArgs queries, because
        /// both start from CVertretung.
        /// </summary>
        public static void SubscribeSubstitutionNotifications(EntityChangedEventHandler eventHandler)
        {
            Type t = GetInterfaceType(typeof(CVertretung));
            if (t != null)
            {
                NotificationCenter.Instance.SubscribeEntityNotifications(eventHandler, t);
            }
        }
    } //end of class NotificationUtil |
} //end of namespace Fenmelor.MFC.Notification |
