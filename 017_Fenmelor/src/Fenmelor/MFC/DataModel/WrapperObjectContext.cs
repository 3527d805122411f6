/*
 * Wraps the native timetable data in managed wrapper objects and gives them to managed code
 * through the IObjectContext interface. The native side registers each record through the
 * Add*Unique methods, which create the record's wrapper and put it in one of the per-kind binding
 * lists. The Remove* methods look the wrapper up in its store and take it off the list again.
 * DestroyEntity goes the other way: a managed caller removes a wrapper from its list and has its
 * native object destroyed. Every collection getter and CurrentDepartment first check the shared
 * valid flag. Setting Valid to false raises BecomesInvalid and then empties the process-wide
 * wrapper stores.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Linq;
using System.ComponentModel;

using Fenmelor.FrameworkExtensions.Collections;

using Fenmelor.DataModel;
using Fenmelor.Util;
using System.Runtime.InteropServices;

namespace Fenmelor.MFC.DataModel
{
    /// <summary>
    /// Holds one list per kind of record and a valid flag. All reads through IObjectContext fail
    /// with DataModelException once the flag is cleared. Several kinds share a list: teachers,
    /// classes, rooms, corridors and students all go into the schedulable-resource list, and both
    /// lesson wrappers go into the schedulable-factory list.
    /// </summary>
    public class WrapperObjectContext : IObjectContext
    {
        protected ITTHorizon m_pGlobalTTHorizon;
        /// <summary>
        /// The collection getters and CurrentDepartment read this flag. The Valid setter is the
        /// only code here that changes it after construction, and it can only go from true to
        /// false.
        /// </summary>
        protected bool m_bValid;
        /// <summary>
        /// Backing delegate for the BecomesInvalid event. It stays null until a handler is added,
        /// and it returns to null once the last handler is removed.
        /// </summary>
        protected EventHandler p_eBecomesInvalid;
        /// <summary>
        /// Holds SchedulingUnitWrapper and BaseLessonWrapper objects, which AddLessonUnique(CUnt*)
        /// adds as a pair, and any ISchedulingUnit passed to the other AddLessonUnique overload.
        /// </summary>
        protected BindingListEx<ISchedulableFactory> m_pSchedulableFactories;
        protected BindingListEx<ISubject> m_pSubjects;
        protected BindingListEx<IStudentGroup> m_pStudentGroups;
        /// <summary>
        /// One list for several resource kinds: classes, teachers, rooms, corridors and students,
        /// plus whatever AddSchedulableResourceUnique receives. DestroyEntity and the matching
        /// Remove* methods all take entries out of this same list.
        /// </summary>
        protected BindingListEx<ISchedulableResource> m_pSchedulableResources;
        protected BindingListEx<IDepartment> m_pDepartments;
        protected BindingListEx<ILessonsTable> m_pLessonsTables;
        protected BindingListEx<IRoomGroup> m_pRoomGroups;
        protected BindingListEx<ILessonTimeScheme> m_pLessonTimeSchemes;
        protected BindingListEx<ILessonSequence> m_pLessonSequences;
        protected BindingListEx<IDescription> m_pDescriptions;
        protected BindingListEx<IAbsenceReason> m_pAbsenceReasons;
        protected BindingListEx<IReductionReason> m_pReductionReasons;
        protected BindingListEx<IExternElement> m_pExternElements;
        protected BindingListEx<ITTElementFilter> m_pTTElementFilters;
        protected BindingListEx<ITeacherGroup> m_pTeacherGroups;
        protected BindingListEx<ISubstitution> m_pSubstitutions;
        protected BindingListEx<IEvent> m_pEvents;

        /// <summary>
        /// Gives one shared context, created on first access and returned on every later access.
        /// Nothing in this class replaces or resets it afterwards, so every caller shares the same
        /// lists and the same valid flag.
        /// </summary>
        public static WrapperObjectContext ConstructionContext
        {
            get
            {
                // Lazy creation: the first get builds a context that starts valid with empty
                // lists, as the constructor below does.
                if (m_pConstructionContext == null)
                {
                    m_pConstructionContext = new WrapperObjectContext();
                }
                return m_pConstructionContext;
            }
        }

        /// <summary>
        /// Starts valid with empty lists; the native core adds its records through the Add*Unique
        /// methods.
        /// </summary>
        public WrapperObjectContext()
        {
            m_pGlobalTTHorizon = null;
            m_bValid = true;
            p_eBecomesInvalid = null;

            m_pSchedulableFactories = new BindingListEx<ISchedulableFactory>();
            m_pSubjects = new BindingListEx<ISubject>();
            m_pStudentGroups = new BindingListEx<IStudentGroup>();
            m_pSchedulableResources = new BindingListEx<ISchedulableResource>();
            m_pDepartments = new BindingListEx<IDepartment>();
            m_pLessonsTables = new BindingListEx<ILessonsTable>();
            m_pRoomGroups = new BindingListEx<IRoomGroup>();
            m_pLessonTimeSchemes = new BindingListEx<ILessonTimeScheme>();
            m_pLessonSequences = new BindingListEx<ILessonSequence>();
            m_pDescriptions = new BindingListEx<IDescription>();
            m_pAbsenceReasons = new BindingListEx<IAbsenceReason>();
            m_pReductionReasons = new BindingListEx<IReductionReason>();
            m_pExternElements = new BindingListEx<IExternElement>();
            m_pTTElementFilters = new BindingListEx<ITTElementFilter>();
            m_pTeacherGroups = new BindingListEx<ITeacherGroup>();
            m_pSubstitutions = new BindingListEx<ISubstitution>();
            m_pEvents = new BindingListEx<IEvent>();
        }

        /// <summary>
        /// The document keeps no terms (its horizons are the timetable's periods), so every entity
        /// counts as current.
        /// </summary>
        public virtual IEnumerable<ITerm> Terms => new ITerm[0];

        /// <summary>
        /// Returns null, in line with the empty Terms sequence above: no term is ever current.
        /// </summary>
        public virtual ITerm CurrentTerm => null;

        /// <summary>
        /// Passes the settings held in GlobalData through; this context keeps no settings of its
        /// own.
        /// </summary>
        public virtual Fenmelor.FrameworkExtensions.Configuration.IUntisSettings UserSettings => GlobalData.UserSettings;
        /// <summary>
        /// The current department is stored natively as a pointer, and a null pointer stands for
        /// "all departments" in both directions. The getter maps null to the AllDepartments
        /// singleton, and the setter maps the AllDepartments value back to null.
        /// </summary>
        public virtual unsafe IDepartment CurrentDepartment
        {
            get
            {
                {
                    if (!m_bValid)
                    {
                        throw new DataModelException("Object context is invalid.");
                    }
                    // Reads the native global department pointer each time, so a change made on
                    // the native side shows up on the next get.
                    CAbt* pDepartment = global::Module1.pDaten->pAbtGlb;
                    if (pDepartment == null)
                    {
                        // A null native pointer means no single department is selected, so the
                        // getter returns the shared all-departments object instead of a wrapper.
                        return (IDepartment)AllDepartmentsSingleton.Instance;
                    }
                    // Takes the stored wrapper for the native department from its store rather
                    // than building a new one.
                    DepartmentWrapper department = DepartmentWrapperStore.GetInstance().GetWrapper(pDepartment, 1);
                    // Ties the returned wrapper to this context each time. This matters because
                    // the store's wrapper is shared process-wide, and its Context is what
                    // DestroyEntity checks.
                    department.Context = this;
                    return department;
                }
            }
            // Writes straight through to the native global pointer. A null value throws
            // NullReferenceException at value.AllDepartments, and any value other than the
            // all-departments object must be a DepartmentWrapper or the cast throws
            // InvalidCastException.
            set
            {
                {
                    if (!m_bValid)
                    {
                        throw new DataModelException("Object context is invalid.");
                    }
                    // Compares the value with its own AllDepartments object. When they match, the
                    // native pointer is cleared, so the getter then returns
                    // AllDepartmentsSingleton.Instance again.
                    if (value == value.AllDepartments)
                    {
                        global::Module1.pDaten->pAbtGlb = null;
                    }
                    else
                    {
                        DepartmentWrapper department = (DepartmentWrapper)value;
                        // Stores the wrapper's native pointer, so the getter will find this
                        // department through DepartmentWrapperStore on its next call.
                        global::Module1.pDaten->pAbtGlb = department.NativeObject;
                    }
                }
            }
        }
        /// <summary>
        /// This getter and the ones below it share one pattern: they throw once the context is
        /// invalid, and otherwise return the backing BindingListEx itself, not a copy. Callers
        /// therefore see later Add*Unique and Remove* changes to the list.
        /// </summary>
        public virtual IEnumerable<ISchedulableResource> SchedulableResources
        {
            get
            {
                {
                    if (!m_bValid)
                    {
                        throw new DataModelException("Object context is invalid.");
                    }
                    // Contains every resource kind registered here (classes, teachers, rooms,
                    // corridors, students). Callers that want one kind have to filter by type.
                    return m_pSchedulableResources;
                }
            }
        }
        /// <summary>
        /// Lists both the scheduling units and the parent lessons made from the same native
        /// lessons, so one native lesson usually shows up twice here.
        /// </summary>
        public virtual IEnumerable<ISchedulableFactory> SchedulableFactories
        {
            get
            {
                {
                    if (!m_bValid)
                    {
                        throw new DataModelException("Object context is invalid.");
                    }
                    return m_pSchedulableFactories;
                }
            }
        }
        public virtual IEnumerable<ISubject> Subjects
        {
            get
            {
                {
                    if (!m_bValid)
                    {
                        throw new DataModelException("Object context is invalid.");
                    }
                    return m_pSubjects;
                }
            }
        }
        public virtual IEnumerable<IStudentGroup> StudentGroups
        {
            get
            {
                {
                    if (!m_bValid)
                    {
                        throw new DataModelException("Object context is invalid.");
                    }
                    return m_pStudentGroups;
                }
            }
        }
        public virtual IEnumerable<ISubstitution> Substitutions
        {
            get
            {
                {
                    if (!m_bValid)
                    {
                        throw new DataModelException("Object context is invalid.");
                    }
                    return m_pSubstitutions;
                }
            }
        }
        public virtual IEnumerable<IEvent> Events
        {
            get
            {
                {
                    if (!m_bValid)
                    {
                        throw new DataModelException("Object context is invalid.");
                    }
                    return m_pEvents;
                }
            }
        }
        public virtual IEnumerable<IDepartment> Departments
        {
            get
            {
                {
                    if (!m_bValid)
                    {
                        throw new DataModelException("Object context is invalid.");
                    }
                    return m_pDepartments;
                }
            }
        }
        public virtual IEnumerable<ILessonsTable> LessonsTables
        {
            get
            {
                {
                    if (!m_bValid)
                    {
                        throw new DataModelException("Object context is invalid.");
                    }
                    return m_pLessonsTables;
                }
            }
        }
        public virtual IEnumerable<IRoomGroup> RoomGroups
        {
            get
            {
                {
                    if (!m_bValid)
                    {
                        throw new DataModelException("Object context is invalid.");
                    }
                    return m_pRoomGroups;
                }
            }
        }
        public virtual IEnumerable<ITeacherGroup> TeacherGroups
        {
            get
            {
                {
                    if (!m_bValid)
                    {
                        throw new DataModelException("Object context is invalid.");
                    }
                    return m_pTeacherGroups;
                }
            }
        }
        public virtual IEnumerable<ILessonTimeScheme> LessonTimeSchemes
        {
            get
            {
                {
                    if (!m_bValid)
                    {
                        throw new DataModelException("Object context is invalid.");
                    }
                    return m_pLessonTimeSchemes;
                }
            }
        }
        public virtual IEnumerable<ILessonSequence> LessonSequences
        {
            get
            {
                {
                    if (!m_bValid)
                    {
                        throw new DataModelException("Object context is invalid.");
                    }
                    return m_pLessonSequences;
                }
            }
        }
        public virtual IEnumerable<IDescription> Descriptions
        {
            get
            {
                {
                    if (!m_bValid)
                    {
                        throw new DataModelException("Object context is invalid.");
                    }
                    return m_pDescriptions;
                }
            }
        }
        public virtual IEnumerable<IAbsenceReason> AbsenceReasons
        {
            get
            {
                {
                    if (!m_bValid)
                    {
                        throw new DataModelException("Object context is invalid.");
                    }
                    return m_pAbsenceReasons;
                }
            }
        }
        public virtual IEnumerable<IReductionReason> ReductionReasons
        {
            get
            {
                {
                    if (!m_bValid)
                    {
                        throw new DataModelException("Object context is invalid.");
                    }
                    return m_pReductionReasons;
                }
            }
        }
        public virtual IEnumerable<IExternElement> ExternElements
        {
            get
            {
                {
                    if (!m_bValid)
                    {
                        throw new DataModelException("Object context is invalid.");
                    }
                    return m_pExternElements;
                }
            }
        }
        public virtual IEnumerable<ITTElementFilter> TTElementFilters
        {
            get
            {
                {
                    if (!m_bValid)
                    {
                        throw new DataModelException("Object context is invalid.");
                    }
                    return m_pTTElementFilters;
                }
            }
        }
        /// <summary>
        /// Only ever goes from true to false. The Assert flags any attempt to set it back to true
        /// after it has gone false. Every set also clears the wrapper stores.
        /// </summary>
        public virtual bool Valid
        {
            // The bool crosses to native callers as a single byte.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_bValid;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                {
                    // The check passes when the new value is false, or when the context is still
                    // valid. The only failing case is setting true on a context that is already
                    // invalid.
                    NetUtils.Assert(!value || m_bValid, "Revalidating an invalid object context sounds like a really bad idea!");
                    // The event fires only on the true-to-false change. Example: with m_bValid
                    // true, setting false raises BecomesInvalid once. Setting false again later
                    // raises nothing, because m_bValid is already false.
                    if (m_bValid && !value)
                    {
                        // Raised before m_bValid changes, so handlers still find a valid context
                        // and can read its collections without the getters throwing.
                        raise_BecomesInvalid(this, new EventArgs());
                    }
                    m_bValid = value;
                    // Runs on every set, not just on the change. Even setting true on a valid
                    // context empties all the wrapper stores.
                    ClearWrapperStores();
                }
            }
        }
        /// <summary>
        /// Explicit accessors over p_eBecomesInvalid. Combine and Remove build new delegate
        /// instances instead of changing the old one.
        /// </summary>
        public virtual event EventHandler BecomesInvalid
        {
            add
            {
                p_eBecomesInvalid = (EventHandler)Delegate.Combine(p_eBecomesInvalid, value);
            }
            remove
            {
                // Removing a handler that was never added leaves the delegate unchanged. Removing
                // the last handler sets p_eBecomesInvalid back to null.
                p_eBecomesInvalid = (EventHandler)Delegate.Remove(p_eBecomesInvalid, value);
            }
        }
        /// <summary>
        /// Public, so code outside the Valid setter can also fire BecomesInvalid with any sender
        /// and arguments it chooses.
        /// </summary>
        public virtual void raise_BecomesInvalid(object sender, EventArgs eventArgs)
        {
            // The delegate is copied to a local before the null check. The invocation list used is
            // then the one in place at that moment, even if handlers are added or removed while
            // they run.
            EventHandler handler = p_eBecomesInvalid;
            if (handler != null)
            {
                handler(sender, eventArgs);
            }
        }

        public virtual IEntity CreateEntity(Type type)
        {
            return null;
        }
        /// <summary>
        /// Destroys a managed entity by finding its concrete wrapper type, taking the wrapper out
        /// of the list it lives in, and then calling its DestroyNative. The type tests run in a
        /// fixed order and the first match wins. The method returns true for a handled type and
        /// false at the end of the chain.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool DestroyEntity(IEntity entity)
        {
            {
                // A reference comparison. An entity whose Context is another context, such as
                // ConstructionContext or NativeWrappers, is rejected with DataModelException
                // before anything is removed.
                if (entity.Context != this)
                {
                    throw new DataModelException("The given entity is not managed by this object context.");
                }
                // BaseLessonWrapper is tested before SchedulingUnitWrapper. A parent lesson
                // therefore always takes this branch, which goes through RemoveLesson and so takes
                // both of its native lesson's wrappers out of m_pSchedulableFactories.
                BaseLessonWrapper parentLesson = entity as BaseLessonWrapper;
                if (parentLesson != null)
                {
                    // The parent lesson leaves the list with the scheduling unit of its native lesson.
                    NetUtils.Assert(m_pSchedulableFactories.Contains(parentLesson), "Data is inconsistent.");
                    // RemoveLesson works from the native pointer and looks both wrappers up again,
                    // so it does not depend on which wrapper object the caller held. Its bool
                    // result is not used here.
                    unsafe { RemoveLesson(parentLesson.NativeObject); }
                    parentLesson.DestroyNative();
                    return true;
                }
                // A scheduling unit on its own: unlike the parent-lesson branch, this takes only
                // this one wrapper out of m_pSchedulableFactories.
                SchedulingUnitWrapper lesson = entity as SchedulingUnitWrapper;
                if (lesson != null)
                {
                    NetUtils.Assert(m_pSchedulableFactories.Contains(lesson), "Data is inconsistent.");
                    // The wrapper leaves the list before DestroyNative runs, and every branch
                    // below keeps the same order.
                    m_pSchedulableFactories.Remove(lesson);
                    lesson.DestroyNative();

                    return true;
                }
                else
                {
                    // Horizons are not held in any list of this context. They are taken from the
                    // global GlobalData.TTHorizons collection instead.
                    TTHorizonWrapper horizon = entity as TTHorizonWrapper;
                    if (horizon != null)
                    {
                        NetUtils.Assert(GlobalData.TTHorizons.Contains(horizon), "Data is inconsistent.");
                        GlobalData.TTHorizons.Remove(horizon);

                        horizon.DestroyNative();

                        return true;
                    }
                    else
                    {
                        SubjectWrapper subject = entity as SubjectWrapper;
                        if (subject != null)
                        {
                            NetUtils.Assert(m_pSubjects.Contains(subject), "Data is inconsistent.");
                            m_pSubjects.Remove(subject);
                            subject.DestroyNative();
                            return true;
                        }
                        else
                        {
                            // Teachers, classes, rooms and corridors all come out of the shared
                            // m_pSchedulableResources list, because the Add*Unique methods put
                            // them there.
                            TeacherWrapper teacher = entity as TeacherWrapper;
                            if (teacher != null)
                            {
                                NetUtils.Assert(m_pSchedulableResources.Contains(teacher), "Data is inconsistent.");
                                m_pSchedulableResources.Remove(teacher);
                                teacher.DestroyNative();
                                return true;
                            }
                            else
                            {
                                ClassWrapper schoolClass = entity as ClassWrapper;
                                if (schoolClass != null)
                                {
                                    NetUtils.Assert(m_pSchedulableResources.Contains(schoolClass), "Data is inconsistent.");
                                    m_pSchedulableResources.Remove(schoolClass);
                                    schoolClass.DestroyNative();
                                    return true;
                                }
                                else
                                {
                                    RoomWrapper room = entity as RoomWrapper;
                                    if (room != null)
                                    {
                                        NetUtils.Assert(m_pSchedulableResources.Contains(room), "Data is inconsistent.");
                                        m_pSchedulableResources.Remove(room);
                                        room.DestroyNative();
                                        return true;
                                    }
                                    else
                                    {
                                        // Departments have their own list. If the destroyed
                                        // department is the current one, that is not reset here,
                                        // so CurrentDepartment keeps reading the native global
                                        // pointer as it is.
                                        DepartmentWrapper department = entity as DepartmentWrapper;
                                        if (department != null)
                                        {
                                            NetUtils.Assert(m_pDepartments.Contains(department), "Data is inconsistent.");
                                            m_pDepartments.Remove(department);
                                            department.DestroyNative();
                                            return true;
                                        }
                                        else
                                        {
                                            RoomGroupWrapper roomGroup = entity as RoomGroupWrapper;
                                            if (roomGroup != null)
                                            {
                                                NetUtils.Assert(m_pRoomGroups.Contains(roomGroup), "Data is inconsistent.");
                                                m_pRoomGroups.Remove(roomGroup);
                                                roomGroup.DestroyNative();
                                                return true;
                                            }
                                            else
                                            {
                                                TeacherGroupWrapper teacherGroup = entity as TeacherGroupWrapper;
                                                if (teacherGroup != null)
                                                {
                                                    NetUtils.Assert(m_pTeacherGroups.Contains(teacherGroup), "Data is inconsistent.");
                                                    m_pTeacherGroups.Remove(teacherGroup);
                                                    teacherGroup.DestroyNative();
                                                    return true;
                                                }
                                                else
                                                {
                                                    LessonsTableWrapper lessonsTable = entity as LessonsTableWrapper;
                                                    if (lessonsTable != null)
                                                    {
                                                        NetUtils.Assert(m_pLessonsTables.Contains(lessonsTable), "Data is inconsistent.");
                                                        m_pLessonsTables.Remove(lessonsTable);
                                                        lessonsTable.DestroyNative();
                                                        return true;
                                                    }
                                                    else
                                                    {
                                                        CorridorWrapper corridor = entity as CorridorWrapper;
                                                        if (corridor != null)
                                                        {
                                                            NetUtils.Assert(m_pSchedulableResources.Contains(corridor), "Data is inconsistent.");
                                                            m_pSchedulableResources.Remove(corridor);
                                                            corridor.DestroyNative();
                                                            return true;
                                                        }
                                                        else
                                                        {
                                                            LessonTimeSchemeWrapper lessonTimeScheme = entity as LessonTimeSchemeWrapper;
                                                            if (lessonTimeScheme != null)
                                                            {
                                                                NetUtils.Assert(m_pLessonTimeSchemes.Contains(lessonTimeScheme), "Data is inconsistent.");
                                                                m_pLessonTimeSchemes.Remove(lessonTimeScheme);
                                                                lessonTimeScheme.DestroyNative();
                                                                return true;
                                                            }
                                                            else
                                                            {
                                                                DescriptionWrapper description = entity as DescriptionWrapper;
                                                                if (description != null)
                                                                {
                                                                    NetUtils.Assert(m_pDescriptions.Contains(description), "Data is inconsistent.");
                                                                    m_pDescriptions.Remove(description);
                                                                    description.DestroyNative();
                                                                    return true;
                                                                }
                                                                else
                                                                {
                                                                    AbsenceReasonWrapper absenceReason = entity as AbsenceReasonWrapper;
                                                                    if (absenceReason != null)
                                                                    {
                                                                        NetUtils.Assert(m_pAbsenceReasons.Contains(absenceReason), "Data is inconsistent.");
                                                                        m_pAbsenceReasons.Remove(absenceReason);
                                                                        absenceReason.DestroyNative();
                                                                        return true;
                                                                    }
                                                                    else
                                                                    {
                                                                        ReductionReasonWrapper reductionReason = entity as ReductionReasonWrapper;
                                                                        if (reductionReason != null)
                                                                        {
                                                                            NetUtils.Assert(m_pReductionReasons.Contains(reductionReason), "Data is inconsistent.");
                                                                            m_pReductionReasons.Remove(reductionReason);
                                                                            reductionReason.DestroyNative();
                                                                            return true;
                                                                        }
                                                                        else
                                                                        {
                                                                            ExternElementWrapper externElement = entity as ExternElementWrapper;
                                                                            if (externElement != null)
                                                                            {
                                                                                NetUtils.Assert(m_pExternElements.Contains(externElement), "Data is inconsistent.");
                                                                                m_pExternElements.Remove(externElement);
                                                                                externElement.DestroyNative();
                                                                                return true;
                                                                            }
                                                                            else
                                                                            {
                                                                                TTElementFilterWrapper ttElementFilter = entity as TTElementFilterWrapper;
                                                                                if (ttElementFilter != null)
                                                                                {
                                                                                    NetUtils.Assert(m_pTTElementFilters.Contains(ttElementFilter), "Data is inconsistent.");
                                                                                    m_pTTElementFilters.Remove(ttElementFilter);
                                                                                    ttElementFilter.DestroyNative();
                                                                                    return true;
                                                                                }
                                                                                else
                                                                                {
                                                                                    // Students share m_pSchedulableResources with teachers,
                                                                                    // classes, rooms and corridors (see AddStudentUnique).
                                                                                    StudentWrapper student = entity as StudentWrapper;
                                                                                    if (student != null)
                                                                                    {
                                                                                        NetUtils.Assert(m_pSchedulableResources.Contains(student), "Data is inconsistent.");
                                                                                        m_pSchedulableResources.Remove(student);
                                                                                        student.DestroyNative();
                                                                                        return true;
                                                                                    }
                                                                                    // Only the types tested above are handled. Any other
                                                                                    // entity that passes the context check reaches this
                                                                                    // point, its native object is left untouched, and
                                                                                    // the method returns false.
                                                                                    NetUtils.Fail("Unknown entity type.");
                                                                                    return false;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each Add*Unique method that takes a native pointer first asks the wrapper type's factory
        /// for a wrapper bound to this context. It then adds that wrapper only if an equal one is
        /// not already in the list. Contains uses Equals, so a second call for the same record
        /// returns false only when the factory's result compares equal to the earlier entry. The
        /// bool result is marshalled as one byte for native callers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AddClassUnique(CKla* pKla)
        {
            {
                // The factory is called even when the record is already listed; the duplicate test
                // comes after it.
                ClassWrapper pClass = (ClassWrapper)(ClassWrapper.CreateClass(pKla, this));
                // Classes share m_pSchedulableResources with the other resource kinds, so the
                // duplicate test is done across all of them.
                if (m_pSchedulableResources.Contains(pClass))
                {
                    return false;
                }
                else
                {
                    m_pSchedulableResources.Add(pClass);
                    return true;
                }
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AddTeacherUnique(CLe* pLe)
        {
            {
                TeacherWrapper pTeacher = (TeacherWrapper)(TeacherWrapper.CreateTeacher(pLe, this));
                if (m_pSchedulableResources.Contains(pTeacher))
                {
                    return false;
                }
                else
                {
                    m_pSchedulableResources.Add(pTeacher);
                    return true;
                }
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AddRoomUnique(CRaum* pRaum)
        {
            {
                RoomWrapper pRoom = (RoomWrapper)(RoomWrapper.CreateRoom(pRaum, this));
                if (m_pSchedulableResources.Contains(pRoom))
                {
                    return false;
                }
                else
                {
                    m_pSchedulableResources.Add(pRoom);
                    return true;
                }
            }
        }
        /// <summary>
        /// Room groups have their own list, so this duplicate test does not look at rooms or other
        /// resources.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AddRoomGroupUnique(CRaumGruppe* pRaumGruppe)
        {
            {
                RoomGroupWrapper pRoomGroup = (RoomGroupWrapper)(RoomGroupWrapper.CreateRoomGroup(pRaumGruppe, this));
                if (m_pRoomGroups.Contains(pRoomGroup))
                {
                    return false;
                }
                else
                {
                    m_pRoomGroups.Add(pRoomGroup);
                    return true;
                }
            }
        }
        /// <summary>
        /// Student groups go into m_pStudentGroups, which the StudentGroups getter returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AddStudentGroupUnique(CSulergruppe* pSulergruppe)
        {
            {
                StudentGroupWrapper pStudentGroup = (StudentGroupWrapper)(StudentGroupWrapper.CreateStudentGroup(pSulergruppe, this));
                if (m_pStudentGroups.Contains(pStudentGroup))
                {
                    return false;
                }
                else
                {
                    m_pStudentGroups.Add(pStudentGroup);
                    return true;
                }
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AddTeacherGroupUnique(CLehrerGruppe* pLehrerGruppe)
        {
            {
                TeacherGroupWrapper pTeacherGroup = (TeacherGroupWrapper)(TeacherGroupWrapper.CreateTeacherGroup(pLehrerGruppe, this));
                if (m_pTeacherGroups.Contains(pTeacherGroup))
                {
                    return false;
                }
                else
                {
                    m_pTeacherGroups.Add(pTeacherGroup);
                    return true;
                }
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AddSubjectUnique(CFa* pFa)
        {
            {
                SubjectWrapper pSubject = (SubjectWrapper)(SubjectWrapper.CreateSubject(pFa, this));
                if (m_pSubjects.Contains(pSubject))
                {
                    return false;
                }
                else
                {
                    m_pSubjects.Add(pSubject);
                    return true;
                }
            }
        }
        /// <summary>
        /// Unlike student groups, students go into the shared m_pSchedulableResources list, which
        /// is why DestroyEntity and RemoveStudent look for them there.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AddStudentUnique(CStudent* pStudent)
        {
            {
                StudentWrapper pStudent_ = (StudentWrapper)(StudentWrapper.CreateStudent(pStudent, this));
                if (m_pSchedulableResources.Contains(pStudent_))
                {
                    return false;
                }
                else
                {
                    m_pSchedulableResources.Add(pStudent_);
                    return true;
                }
            }
        }
        /// <summary>
        /// Adds to m_pDepartments only. It does not change the current department, which stays
        /// whatever the native global pointer holds.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AddDepartmentUnique(CAbt* pAbt)
        {
            {
                DepartmentWrapper pDepartment = (DepartmentWrapper)(DepartmentWrapper.CreateDepartment(pAbt, this));
                if (m_pDepartments.Contains(pDepartment))
                {
                    return false;
                }
                else
                {
                    m_pDepartments.Add(pDepartment);
                    return true;
                }
            }
        }
        /// <summary>
        /// Takes an existing managed scheduling unit and adds only that object. Unlike the CUnt*
        /// overload, no parent lesson is created or added.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool AddLessonUnique(ISchedulingUnit pLesson)
        {
            {
                if (m_pSchedulableFactories.Contains(pLesson))
                {
                    return false;
                }
                else
                {
                    m_pSchedulableFactories.Add(pLesson);
                    return true;
                }
            }
        }
        /// <summary>
        /// Registers one native lesson as two entries: its scheduling-unit wrapper and a
        /// parent-lesson wrapper. Example: on an empty list, one call leaves Count at 2, and a
        /// second call with the same pointer finds the scheduling unit and adds nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AddLessonUnique(CUnt* pUnt)
        {
            {
                SchedulingUnitWrapper pSchedulingUnit = (SchedulingUnitWrapper)(SchedulingUnitWrapper.CreateLesson(pUnt, this));
                // Only the scheduling-unit wrapper is tested for duplicates. The parent-lesson
                // wrapper is never checked before it is added.
                if (m_pSchedulableFactories.Contains(pSchedulingUnit))
                {
                    return false;
                }
                else
                {
                    // The scheduling unit is added first and the parent lesson right after it, so
                    // the two sit next to each other in the list.
                    m_pSchedulableFactories.Add(pSchedulingUnit);
                    // The same lesson as the older model's parent lesson with its couplings.
                    m_pSchedulableFactories.Add(BaseLessonWrapper.CreateLesson(pUnt, this));
                    return true;
                }
            }
        }
        /// <summary>
        /// Corridors count as schedulable resources and share that list with teachers, classes,
        /// rooms and students.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AddCorridorUnique(CGang* pGang)
        {
            {
                CorridorWrapper pCorridor = (CorridorWrapper)(CorridorWrapper.CreateCorridor(pGang, this));
                if (m_pSchedulableResources.Contains(pCorridor))
                {
                    return false;
                }
                else
                {
                    m_pSchedulableResources.Add(pCorridor);
                    return true;
                }
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AddLessonsTableUnique(CStTafel* pStTafel)
        {
            {
                LessonsTableWrapper pLessonsTable = (LessonsTableWrapper)(LessonsTableWrapper.CreateLessonsTable(pStTafel, this));
                if (m_pLessonsTables.Contains(pLessonsTable))
                {
                    return false;
                }
                else
                {
                    m_pLessonsTables.Add(pLessonsTable);
                    return true;
                }
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AddLessonTimeSchemeUnique(CGru* pGru)
        {
            {
                LessonTimeSchemeWrapper pLessonTimeScheme = (LessonTimeSchemeWrapper)(LessonTimeSchemeWrapper.CreateLessonTimeScheme(pGru, this));
                if (m_pLessonTimeSchemes.Contains(pLessonTimeScheme))
                {
                    return false;
                }
                else
                {
                    m_pLessonTimeSchemes.Add(pLessonTimeScheme);
                    return true;
                }
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AddDescriptionUnique(CBeschreibung* pBeschreibung)
        {
            {
                DescriptionWrapper pDescription = (DescriptionWrapper)(DescriptionWrapper.CreateDescription(pBeschreibung, this));
                if (m_pDescriptions.Contains(pDescription))
                {
                    return false;
                }
                else
                {
                    m_pDescriptions.Add(pDescription);
                    return true;
                }
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AddAbsenceReasonUnique(CAbsenzGrund* pAbsenzGrund)
        {
            {
                AbsenceReasonWrapper pAbsenceReason = (AbsenceReasonWrapper)(AbsenceReasonWrapper.CreateAbsenceReason(pAbsenzGrund, this));
                if (m_pAbsenceReasons.Contains(pAbsenceReason))
                {
                    return false;
                }
                else
                {
                    m_pAbsenceReasons.Add(pAbsenceReason);
                    return true;
                }
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AddReductionReasonUnique(CReduktionsGrund* pReduktionsGrund)
        {
            {
                ReductionReasonWrapper pReductionReason =(ReductionReasonWrapper)(ReductionReasonWrapper.CreateReductionReason(pReduktionsGrund, this));
                if (m_pReductionReasons.Contains(pReductionReason))
                {
                    return false;
                }
                else
                {
                    m_pReductionReasons.Add(pReductionReason);
                    return true;
                }
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AddExternElementUnique(CExEl* pExEl)
        {
            {
                ExternElementWrapper pExternElement = (ExternElementWrapper)(ExternElementWrapper.CreateExternElement(pExEl, this));
                if (m_pExternElements.Contains(pExternElement))
                {
                    return false;
                }
                else
                {
                    m_pExternElements.Add(pExternElement);
                    return true;
                }
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AddTTElementFilterUnique(CSpElementFilter* pSpElementFilter)
        {
            {
                TTElementFilterWrapper pTTElementFilter = (TTElementFilterWrapper)(TTElementFilterWrapper.CreateTTElementFilter(pSpElementFilter, this));
                if (m_pTTElementFilters.Contains(pTTElementFilter))
                {
                    return false;
                }
                else
                {
                    m_pTTElementFilters.Add(pTTElementFilter);
                    return true;
                }
            }
        }
        /// <summary>
        /// Like the pointer-based adders, but takes a ready-made resource. It can put any
        /// ISchedulableResource into the shared list, including types that DestroyEntity does not
        /// handle.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool AddSchedulableResourceUnique(ISchedulableResource pResource)
        {
            {
                if (m_pSchedulableResources.Contains(pResource))
                {
                    return false;
                }
                else
                {
                    m_pSchedulableResources.Add(pResource);
                    return true;
                }
            }
        }
        /// <summary>
        /// Each Remove* method that takes a native pointer looks the wrapper up in its type's store
        /// and takes it out of the matching list. The result is false when that wrapper was not in
        /// the list. No native object is destroyed; these methods only change the managed lists.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveClass(CKla* pKla)
        {
            {
                // The wrapper must be the one that was added, or one equal to it, for Remove to
                // find it. Remove compares with Equals.
                ClassWrapper pClass = ClassWrapperStore.GetInstance().GetWrapper(pKla, 1);
                return m_pSchedulableResources.Remove(pClass);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveTeacher(CLe* pLe)
        {
            {
                TeacherWrapper pTeacher = TeacherWrapperStore.GetInstance().GetWrapper(pLe, 1);
                return m_pSchedulableResources.Remove(pTeacher);
            }
        }
        /// <summary>
        /// Rooms come out of the shared resource list, just as AddRoomUnique put them in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveRoom(CRaum* pRaum)
        {
            {
                RoomWrapper pRoom = RoomWrapperStore.GetInstance().GetWrapper(pRaum, 1);
                return m_pSchedulableResources.Remove(pRoom);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveSubject(CFa* pFa)
        {
            {
                SubjectWrapper pSubject = SubjectWrapperStore.GetInstance().GetWrapper(pFa, 1);
                return m_pSubjects.Remove(pSubject);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveStudent(CStudent* pStudent)
        {
            {
                StudentWrapper pStudent_ = StudentWrapperStore.GetInstance().GetWrapper(pStudent, 1);
                return m_pSchedulableResources.Remove(pStudent_);
            }
        }
        /// <summary>
        /// Room groups have their own list, so this call leaves the shared resource list alone.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveRoomGroup(CRaumGruppe* pRaumGruppe)
        {
            {
                RoomGroupWrapper pRoomGroup = RoomGroupWrapperStore.GetInstance().GetWrapper(pRaumGruppe, 1);
                return m_pRoomGroups.Remove(pRoomGroup);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveTeacherGroup(CLehrerGruppe* pLehrerGruppe)
        {
            {
                TeacherGroupWrapper pTeacherGroup = TeacherGroupWrapperStore.GetInstance().GetWrapper(pLehrerGruppe, 1);
                return m_pTeacherGroups.Remove(pTeacherGroup);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveDepartment(CAbt* pAbt)
        {
            {
                DepartmentWrapper pDepartment = DepartmentWrapperStore.GetInstance().GetWrapper(pAbt, 1);
                return m_pDepartments.Remove(pDepartment);
            }
        }
        /// <summary>
        /// Undoes both entries that AddLessonUnique(CUnt*) adds for a native lesson: the parent
        /// lesson looked up through LessonWrapperFactory and the scheduling unit looked up through
        /// its store.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveLesson(CUnt* pUnt)
        {
            {
                SchedulingUnitWrapper pSchedulingUnit = SchedulingUnitWrapperStore.GetInstance().GetWrapper(pUnt, 1);
                // The parent lesson is removed first and its result is thrown away. Example: if
                // only the parent lesson is listed, it is removed, the next line finds no
                // scheduling unit, and the method returns false.
                m_pSchedulableFactories.Remove(LessonWrapperFactory.GetInstance().GetWrapper(pUnt));
                // Only this removal decides the return value: true when the scheduling-unit
                // wrapper was in m_pSchedulableFactories.
                return m_pSchedulableFactories.Remove(pSchedulingUnit);
            }
        }
        /// <summary>
        /// Corridors are taken out of the shared resource list, where AddCorridorUnique placed
        /// them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveCorridor(CGang* pGang)
        {
            {
                CorridorWrapper pCorridor = CorridorWrapperStore.GetInstance().GetWrapper(pGang, 1);
                return m_pSchedulableResources.Remove(pCorridor);
            }
        }
        /// <summary>
        /// Lessons tables have their own list. The lookup goes through LessonsTableWrapperStore,
        /// which keys wrappers by the native pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveLessonsTable(CStTafel* pStTafel)
        {
            {
                LessonsTableWrapper pLessonsTable = LessonsTableWrapperStore.GetInstance().GetWrapper(pStTafel, 1);
                return m_pLessonsTables.Remove(pLessonsTable);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveLessonTimeScheme(CGru* pGru)
        {
            {
                LessonTimeSchemeWrapper pLessonTimeScheme = LessonTimeSchemeWrapperStore.GetInstance().GetWrapper(pGru, 1);
                return m_pLessonTimeSchemes.Remove(pLessonTimeScheme);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveDescription(CBeschreibung* pBeschreibung)
        {
            {
                DescriptionWrapper pDescription = DescriptionWrapperStore.GetInstance().GetWrapper(pBeschreibung, 1);
                return m_pDescriptions.Remove(pDescription);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveAbsenceReason(CAbsenzGrund* pAbsenzGrund)
        {
            {
                AbsenceReasonWrapper pAbsenceReason = AbsenceReasonWrapperStore.GetInstance().GetWrapper(pAbsenzGrund, 1);
                return m_pAbsenceReasons.Remove(pAbsenceReason);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveReductionReason(CReduktionsGrund* pReduktionsGrund)
        {
            {
                ReductionReasonWrapper pReductionReason = ReductionReasonWrapperStore.GetInstance().GetWrapper(pReduktionsGrund, 1);
                return m_pReductionReasons.Remove(pReductionReason);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveExternElement(CExEl* pExEl)
        {
            {
                ExternElementWrapper pExternElement = ExternElementWrapperStore.GetInstance().GetWrapper(pExEl, 1);
                return m_pExternElements.Remove(pExternElement);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveTTElementFilter(CSpElementFilter* pSpElementFilter)
        {
            {
                TTElementFilterWrapper pTTElementFilter = TTElementFilterWrapperStore.GetInstance().GetWrapper(pSpElementFilter, 1);
                return m_pTTElementFilters.Remove(pTTElementFilter);
            }
        }

        protected void SchedulableFactoriesListChanged(object sender, ListChangedEventArgs eventArgs)
        {
        }
        protected void SchedulableFactoriesBeforeRemove(object sender, ListChangedEventArgs eventArgs)
        {
        }
        /// <summary>
        /// Throws the same DataModelException that the property getters throw inline once m_bValid
        /// is false.
        /// </summary>
        protected void CheckValid()
        {
            if (!m_bValid)
            {
                throw new DataModelException("Object context is invalid.");
            }
        }
        /// <summary>
        /// Empties each process-wide wrapper store and the lesson and coupling factories reached
        /// through GetInstance. The context's own binding lists are left as they are. Wrappers
        /// already in those lists stay there, even though the stores that produced them have been
        /// cleared.
        /// </summary>
        protected void ClearWrapperStores()
        {
            DepartmentWrapperStore.GetInstance().Clear();
            SchedulingUnitWrapperStore.GetInstance().Clear();
            GeneralWrapperStore.GetInstance().Clear();
            TeacherWrapperStore.GetInstance().Clear();
            ClassWrapperStore.GetInstance().Clear();
            RoomWrapperStore.GetInstance().Clear();
            SubjectWrapperStore.GetInstance().Clear();
            TTHorizonWrapperStore.GetInstance().Clear();
            StudentWrapperStore.GetInstance().Clear();
            CorridorWrapperStore.GetInstance().Clear();
            LessonTimeSchemeWrapperStore.GetInstance().Clear();
            DescriptionWrapperStore.GetInstance().Clear();
            AbsenceReasonWrapperStore.GetInstance().Clear();
            ReductionReasonWrapperStore.GetInstance().Clear();
            ExternElementWrapperStore.GetInstance().Clear();
            TTElementFilterWrapperStore.GetInstance().Clear();
            SupplementaryWrapperStore.GetInstance().Clear();
            // The factories are cleared along with the stores, so RemoveLesson's lookup through
            // LessonWrapperFactory starts again from an empty factory after a Valid change.
            LessonWrapperFactory.GetInstance().Clear();
            CouplingWrapperFactory.GetInstance().Clear();
        }
        /// <summary>
        /// Static: it reads the native current period and publishes a wrapper for it as
        /// GlobalData.CurrentHorizon. The wrapper is bound to ObjectContext.NativeWrappers rather
        /// than to any particular instance of this class.
        /// </summary>
        protected static unsafe void SetCurrentHorizon()
        {
            {
                // Reads the native current period pointer. A null pointer means there is no
                // current horizon.
                CPeriode* pHorizon = global::Module1.pPerioden->pPrd;
                if (pHorizon != null)
                {
                    // Takes the shared wrapper for the period from TTHorizonWrapperStore, so
                    // repeated calls use the store's wrapper for the same pointer.
                    ITTHorizon ttHorizon = (ITTHorizon)(TTHorizonWrapperStore.GetInstance().GetWrapper(pHorizon, 1));
                    // Sets the wrapper's Context before it is published, so code that reads
                    // GlobalData.CurrentHorizon finds it already tied to the native-wrapper
                    // context.
                    ttHorizon.Context = ObjectContext.NativeWrappers;

                    GlobalData.CurrentHorizon = ttHorizon;
                }
                else
                {
                    // With no native period, any earlier horizon is dropped, so GlobalData never
                    // keeps a horizon once the native side has none.
                    GlobalData.CurrentHorizon = null;
                }
            }
        }

        /// <summary>
        /// Backing field for ConstructionContext. It stays null until the first get creates the
        /// shared instance.
        /// </summary>
        protected static WrapperObjectContext m_pConstructionContext = null;
    }
}
