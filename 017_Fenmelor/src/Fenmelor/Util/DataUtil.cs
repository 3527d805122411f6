/*
 * Turns native record pointers into managed wrapper objects, and maps between single-character
 * element codes, wrapper interface types and ordered element collections. Each typed GetWrapper
 * overload asks the WrapperManager singleton for its wrapper and record type for the wrapper of a
 * pointer. Every overload except the CSpStu one then stamps the wrapper with the context chosen by
 * GetWrapperContext. The CElement overload reads a type tag from the record and dispatches to the
 * matching typed overload. GetTypeZuArt and GetArtZuType translate between codes and types, and
 * the collection methods fetch elements for a code from ObjectContext.NativeWrappers, which is the
 * shared state all of this relies on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fenmelor.DataModel;
using Fenmelor.MFC.DataModel;

namespace Fenmelor.Util
{
    /// <summary>
    /// Every member is static, and the class keeps no fields, so all state lives in ObjectContext
    /// and the WrapperManager singletons.
    /// </summary>
    public class DataUtil
    {
        /// <summary>
        /// A null pointer gives null. Otherwise the wrapper comes from the manager for this record
        /// type, and its Context is assigned on every call after retrieval. The returned wrapper
        /// therefore carries whatever context GetWrapperContext picks at the moment of the call.
        /// The overloads below follow the same pattern unless a comment says otherwise.
        /// </summary>
        public static unsafe ITTElementFilter GetWrapper(CSpElementFilter *pSpElementFilter)
        {
            if (pSpElementFilter == null)
                return null;
            ITTElementFilter wrapper = WrapperManager<TTElementFilterWrapper,CSpElementFilter>.GetInstance().GetWrapper(pSpElementFilter);
            // Context is set after the manager returns the wrapper. If NativeWrappers is null or
            // not Valid at this point, the wrapper gets WrapperObjectContext.ConstructionContext
            // instead.
            wrapper.Context = GetWrapperContext();
            return wrapper;
        }

        public static unsafe IExternElement GetWrapper(CExEl *pExEl)
        {
            if (pExEl == null)
                return null;
            IExternElement wrapper = WrapperManager<ExternElementWrapper, CExEl>.GetInstance().GetWrapper(pExEl);
            wrapper.Context = GetWrapperContext();
            return wrapper;
        }

        public static unsafe IReductionReason GetWrapper(CReduktionsGrund *pReduktionsGrund)
        {
            if (pReduktionsGrund == null)
                return null;
            IReductionReason wrapper = WrapperManager<ReductionReasonWrapper,CReduktionsGrund>.GetInstance().GetWrapper(pReduktionsGrund);
            wrapper.Context = GetWrapperContext();
            return wrapper;
        }

        public static unsafe IAbsenceReason GetWrapper(CAbsenzGrund *pAbsenzGrund)
        {
            if (pAbsenzGrund == null)
                return null;
            IAbsenceReason wrapper = WrapperManager<AbsenceReasonWrapper,CAbsenzGrund>.GetInstance().GetWrapper(pAbsenzGrund);
            wrapper.Context = GetWrapperContext();
            return wrapper;
        }

        public static unsafe IDescription GetWrapper(CBeschreibung *pBeschreibung)
        {
            if (pBeschreibung == null)
                return null;
            IDescription wrapper = WrapperManager<DescriptionWrapper,CBeschreibung>.GetInstance().GetWrapper(pBeschreibung);
            wrapper.Context = GetWrapperContext();
            return wrapper;
        }

        public static unsafe ILessonSequence GetWrapper(CUntFolg *pUntFolg)
        {
            if (pUntFolg == null)
                return null;
            ILessonSequence wrapper = WrapperManager<LessonSequenceWrapper,CUntFolg>.GetInstance().GetWrapper(pUntFolg);
            wrapper.Context = GetWrapperContext();
            return wrapper;
        }

        public static unsafe ILessonTimeScheme GetWrapper(CGru *pGru)
        {
            if (pGru == null)
                return null;
            ILessonTimeScheme wrapper = WrapperManager<LessonTimeSchemeWrapper,CGru>.GetInstance().GetWrapper(pGru);
            wrapper.Context = GetWrapperContext();
            return wrapper;
        }

        public static unsafe ILessonsTable GetWrapper(CStTafel *pStTafel)
        {
            if (pStTafel == null)
                return null;
            ILessonsTable wrapper = WrapperManager<LessonsTableWrapper,CStTafel>.GetInstance().GetWrapper(pStTafel);
            wrapper.Context = GetWrapperContext();
            return wrapper;
        }

        public static unsafe IEvent GetWrapper(CVeranstaltung *pVA)
        {
            if (pVA == null)
                return null;
            IEvent wrapper = WrapperManager<EventWrapper,CVeranstaltung>.GetInstance().GetWrapper(pVA);
            wrapper.Context = GetWrapperContext();
            return wrapper;
        }

        public static unsafe ISubstitution GetWrapper(CVertretung *pSubstitution)
        {
            if (pSubstitution == null)
                return null;
            ISubstitution wrapper = WrapperManager<SubstitutionWrapper,CVertretung>.GetInstance().GetWrapper(pSubstitution);
            wrapper.Context = GetWrapperContext();
            return wrapper;
        }

        public static unsafe ITTHorizon GetWrapper(CPeriode *pPeriode)
        {
            // Unlike most overloads, a null CPeriode pointer does not give null here but
            // GlobalHorizonWrapper.Instance. Callers of this overload never receive null, and the
            // shared instance's Context is not touched on that path.
            if (pPeriode == null)
                return GlobalHorizonWrapper.Instance;
            ITTHorizon wrapper = WrapperManager<TTHorizonWrapper,CPeriode>.GetInstance().GetWrapper(pPeriode);
            wrapper.Context = GetWrapperContext();
            return wrapper;
        }

        /// <summary>
        /// Unlike the other overloads, this one returns the TimetablePeriodWrapper straight from
        /// WrapperManager and never assigns its Context.
        /// </summary>
        public static unsafe IPeriod GetWrapper(CSpStu *pSpStu)
        {
            if (pSpStu == null)
                return null;
            return WrapperManager<TimetablePeriodWrapper, CSpStu>.GetInstance().GetWrapper(pSpStu);
        }

        public static unsafe ILessonTT GetWrapper(CKoppZeile *pKoppZeile)
        {
            if (pKoppZeile == null)
                return null;
            // The cast is to the parameter's own pointer type, so the call is the same as passing
            // pKoppZeile directly.
            ILessonTT wrapper = WrapperManager<LessonTTWrapper,CKoppZeile>.GetInstance().GetWrapper((CKoppZeile*)pKoppZeile);
            wrapper.Context = GetWrapperContext();
            return wrapper;
        }

        public static unsafe ISchedulingUnit GetWrapper(CUnt *pLesson)
        {
            if (pLesson == null)
                return null;
            ISchedulingUnit wrapper = WrapperManager<SchedulingUnitWrapper,CUnt>.GetInstance().GetWrapper(pLesson);
            wrapper.Context = GetWrapperContext();
            return wrapper;
        }

        public static unsafe ICorridor GetWrapper(CGang *pGang)
        {
            if (pGang == null)
                return null;
            ICorridor wrapper = WrapperManager<CorridorWrapper,CGang>.GetInstance().GetWrapper(pGang);
            wrapper.Context = GetWrapperContext();
            return wrapper;
        }

        public static unsafe ITeacherGroup GetWrapper(CLehrerGruppe *pLehrerGruppe)
        {
            if (pLehrerGruppe == null)
                return null;
            ITeacherGroup wrapper = WrapperManager<TeacherGroupWrapper,CLehrerGruppe>.GetInstance().GetWrapper(pLehrerGruppe);
            wrapper.Context = GetWrapperContext();
            return wrapper;
        }

        public static unsafe IRoomGroup GetWrapper(CRaumGruppe *pRaumGruppe)
        {
            if (pRaumGruppe == null)
                return null;
            IRoomGroup wrapper = WrapperManager<RoomGroupWrapper,CRaumGruppe>.GetInstance().GetWrapper(pRaumGruppe);
            wrapper.Context = GetWrapperContext();
            return wrapper;
        }

        public static unsafe IRoom GetWrapper(CRaum *pRoom)
        {
            if (pRoom == null)
                return null;
            IRoom wrapper = WrapperManager<RoomWrapper,CRaum>.GetInstance().GetWrapper(pRoom);
            wrapper.Context = GetWrapperContext();
            return wrapper;
        }

        public static unsafe IStudentGroup GetWrapper(CSulergruppe *pSulergruppe)
        {
            if (pSulergruppe == null)
                return null;
            IStudentGroup wrapper = WrapperManager<StudentGroupWrapper,CSulergruppe>.GetInstance().GetWrapper(pSulergruppe);
            wrapper.Context = GetWrapperContext();
            return wrapper;
        }

        public static unsafe ISubject GetWrapper(CFa *pSubject)
        {
            if (pSubject == null)
                return null;
            // As with the CKoppZeile overload, the cast repeats the parameter's own type.
            ISubject wrapper = WrapperManager<SubjectWrapper,CFa>.GetInstance().GetWrapper((CFa*)pSubject);
            wrapper.Context = GetWrapperContext();
            return wrapper;
        }
        public static unsafe IStudent GetWrapper(CStudent *pStudent)
        {
            if (pStudent == null)
                return null;
            IStudent wrapper = WrapperManager<StudentWrapper,CStudent>.GetInstance().GetWrapper(pStudent);
            wrapper.Context = GetWrapperContext();
            return wrapper;
        }
        public static unsafe IClass GetWrapper(CKla *pClass)
        {
            if (pClass == null)
                return null;
            IClass wrapper = WrapperManager<ClassWrapper,CKla>.GetInstance().GetWrapper(pClass);
            wrapper.Context = GetWrapperContext();
            return wrapper;
        }
        public static unsafe ITeacher GetWrapper(CLe *pTeacher)
        {
            if (pTeacher == null)
                return null;
            ITeacher wrapper = WrapperManager<TeacherWrapper,CLe>.GetInstance().GetWrapper(pTeacher);
            wrapper.Context = GetWrapperContext();
            return wrapper;
        }
        public static unsafe IDepartment GetWrapper(CAbt *pAbt)
        {
            // A null CAbt pointer gives the shared AllDepartmentsSingleton.Instance rather than
            // null, and that instance's Context is left as it is.
            if (pAbt == null)
                return AllDepartmentsSingleton.Instance;
            IDepartment wrapper = WrapperManager<DepartmentWrapper,CAbt>.GetInstance().GetWrapper(pAbt);
            wrapper.Context = GetWrapperContext();
            return wrapper;
        }

        /// <summary>
        /// Dispatches on the record's own type tag so that the caller gets the specific wrapper
        /// (for example an ITeacher) behind the IElement interface, with Context set by the typed
        /// overload that handles it.
        /// </summary>
        public static unsafe IElement GetWrapper(CElement *pElement)
        {
            if (pElement == null)
                return null;
            
            IElement wrapper;

            // Reads the signed byte at offset 0x90 from the start of the record and treats it as
            // an ElementTyp. The pointer is then reinterpreted as the record type chosen below, so
            // the record must really be of that type. For example, if the byte equals
            // ElementTyp.Lehrer, the pointer is passed on as CLe* and the result is the teacher
            // wrapper.
            switch ((ElementTyp)(*(sbyte*)((byte*)pElement + 0x90)))
            {
                // ElementTyp.Student goes to the CSulergruppe overload (IStudentGroup), while
                // ElementTyp.Schueler further down goes to CStudent (IStudent). In the same way,
                // Reduktion goes to CBeschreibung and Feld goes to CFa; keep these pairings when
                // editing.
                case ElementTyp.Student:
                    wrapper = GetWrapper((CSulergruppe*)pElement);
                    break;
                case ElementTyp.Reduktion:
                    wrapper = GetWrapper((CBeschreibung*)pElement);
                    break;
                case ElementTyp.ReduktionsGrund:
                    wrapper = GetWrapper((CReduktionsGrund*)pElement);
                    break;
                case ElementTyp.Feld:
                    wrapper = GetWrapper((CFa*)pElement);
                    break;
                case ElementTyp.Gruppe:
                    wrapper = GetWrapper((CGru*)pElement);
                    break;
                case ElementTyp.Gang:
                    wrapper = GetWrapper((CGang*)pElement);
                    break;
                case ElementTyp.Klasse:
                    wrapper = GetWrapper((CKla*)pElement);
                    break;
                case ElementTyp.Lehrer:
                    wrapper = GetWrapper((CLe*)pElement);
                    break;
                // pElement is known to be non-null here, so the AllDepartmentsSingleton fallback
                // of the CAbt overload cannot be reached from this switch.
                case ElementTyp.Abteilung:
                    wrapper = GetWrapper((CAbt*)pElement);
                    break;
                case ElementTyp.Raum:
                    wrapper = GetWrapper((CRaum*)pElement);
                    break;
                case ElementTyp.StD:
                    wrapper = GetWrapper((CStTafel*)pElement);
                    break;
                case ElementTyp.Schueler:
                    wrapper = GetWrapper((CStudent*)pElement);
                    break;
                case ElementTyp.AbsenzGrund:
                    wrapper = GetWrapper((CAbsenzGrund*)pElement);
                    break;
                case ElementTyp.Externbasiselement:
                    wrapper = GetWrapper((CExEl*)pElement);
                    break;
                case ElementTyp.Lehrergruppe:
                    wrapper = GetWrapper((CLehrerGruppe*)pElement);
                    break;
                case ElementTyp.Raumgruppe:
                    wrapper = GetWrapper((CRaumGruppe*)pElement);
                    break;

                // Any tag value without a case, including an unexpected byte, falls back to a
                // generic ElementWrapper over the CElement pointer.
                default:
                    wrapper = WrapperManager<ElementWrapper,CElement>.GetInstance().GetWrapper(pElement);
                    ((IEntity)wrapper).Context = GetWrapperContext();
                    break;
            }
            
            return wrapper;
        }
        /// <summary>
        /// Maps a code character to the wrapper interface type for that code. Only 17 codes produce
        /// a type: '#', '=', 'E', 'F', 'G', 'H', 'K', 'L', 'M', 'R', 'S', 'T', 'W', 'X', 'l', 'p'
        /// and 'r'. Any other character gives null, whether it has an empty case or falls to
        /// default. For example, 'L' gives typeof(ITeacher) and 'Q' gives null.
        /// </summary>
        public static Type GetTypeZuArt(char Art)
        {
            // Starts as null, so cases that only break return null, exactly as the default branch
            // does.
            Type type = null;
            switch (Art)
            {
                case '#':
                    type = typeof(IStudentGroup);
                    break;
                case '$':
                    break;
                case '%':
                    break;
                case '&':
                    break;
                case '\'':
                    break;
                case '(':
                    break;
                case ')':
                    break;
                case '*':
                    break;
                case '+':
                    break;
                case ',':
                    break;
                case '-':
                    break;
                case '.':
                    break;
                case '/':
                    break;
                case '0':
                    break;
                case '1':
                    break;
                case '2':
                    break;
                case '3':
                    break;
                case '4':
                    break;
                case '5':
                    break;
                case '6':
                    break;
                case '7':
                    break;
                case '8':
                    break;
                case '9':
                    break;
                case ':':
                    break;
                case ';':
                    break;
                case '<':
                    break;
                case '=':
                    type = typeof(IDescription);
                    break;
                case '>':
                    break;
                case '?':
                    break;
                case '@':
                    break;
                case 'A':
                    break;
                case 'B':
                    break;
                case 'C':
                    break;
                case 'D':
                    break;
                case 'E':
                    type = typeof(IReductionReason);
                    break;
                case 'F':
                    type = typeof(ISubject);
                    break;
                case 'G':
                    type = typeof(ILessonTimeScheme);
                    break;
                case 'H':
                    type = typeof(ICorridor);
                    break;
                case 'I':
                    break;
                case 'J':
                    break;
                case 'K':
                    type = typeof(IClass);
                    break;
                case 'L':
                    type = typeof(ITeacher);
                    break;
                case 'M':
                    type = typeof(IDepartment);
                    break;
                case 'N':
                    break;
                case 'O':
                    break;
                case 'P':
                    break;
                case 'Q':
                    break;
                case 'R':
                    type = typeof(IRoom);
                    break;
                case 'S':
                    type = typeof(ILessonsTable);
                    break;
                case 'T':
                    type = typeof(IStudent);
                    break;
                case 'U':
                    break;
                case 'V':
                    break;
                case 'W':
                    type = typeof(IAbsenceReason);
                    break;
                case 'X':
                    type = typeof(IExternElement);
                    break;
                case 'Y':
                    break;
                case 'Z':
                    break;
                case '[':
                    break;
                case '\\':
                    break;
                case ']':
                    break;
                case '^':
                    break;
                case '_':
                    break;
                case '`':
                    break;
                case 'a':
                    break;
                case 'b':
                    break;
                case 'c':
                    break;
                case 'd':
                    break;
                case 'e':
                    break;
                case 'f':
                    break;
                case 'g':
                    break;
                case 'h':
                    break;
                case 'i':
                    break;
                case 'j':
                    break;
                case 'k':
                    break;
                case 'l':
                    type = typeof(ITeacherGroup);
                    break;
                case 'm':
                    break;
                case 'n':
                    break;
                case 'o':
                    break;
                case 'p':
                    type = typeof(ITTElementFilter);
                    break;
                case 'q':
                    break;
                case 'r':
                    type = typeof(IRoomGroup);
                    break;
                default:
                    break;
            }
            return type;
        }
        /// <summary>
        /// Reverse of GetTypeZuArt. It accepts either the interface or the concrete wrapper type,
        /// using exact type equality. A subclass of a wrapper, or any other type, gives '\0'. For
        /// example, typeof(RoomWrapper) and typeof(IRoom) both give 'R'. Over the 17 codes that
        /// GetTypeZuArt maps, GetArtZuType(GetTypeZuArt(c)) returns c again, so a code added to one
        /// method needs a matching branch in the other.
        /// </summary>
        public static char GetArtZuType(Type type)
        {
            // '\0' is the result for every type that matches no branch, including a null type,
            // because each comparison with a typeof value is then false.
            char c = '\0';
            if (type == typeof(ITeacher) || type == typeof(TeacherWrapper))
            {
                c = 'L';
            }
            else
            {
                if (type == typeof(IClass) || type == typeof(ClassWrapper))
                {
                    c = 'K';
                }
                else
                {
                    if (type == typeof(ISubject) || type == typeof(SubjectWrapper))
                    {
                        c = 'F';
                    }
                    else
                    {
                        if (type == typeof(IRoom) || type == typeof(RoomWrapper))
                        {
                            c = 'R';
                        }
                        else
                        {
                            if (type == typeof(IRoomGroup) || type == typeof(RoomGroupWrapper))
                            {
                                c = 'r';
                            }
                            else
                            {
                                if (type == typeof(IStudent) || type == typeof(StudentWrapper))
                                {
                                    c = 'T';
                                }
                                else
                                {
                                    if (type == typeof(ICorridor) || type == typeof(CorridorWrapper))
                                    {
                                        c = 'H';
                                    }
                                    else
                                    {
                                        if (type == typeof(ILessonsTable) || type == typeof(LessonsTableWrapper))
                                        {
                                            c = 'S';
                                        }
                                        else
                                        {
                                            if (type == typeof(ILessonTimeScheme) || type == typeof(LessonTimeSchemeWrapper))
                                            {
                                                c = 'G';
                                            }
                                            else
                                            {
                                                if (type == typeof(IDescription) || type == typeof(DescriptionWrapper))
                                                {
                                                    c = '=';
                                                }
                                                else
                                                {
                                                    if (type == typeof(IAbsenceReason) || type == typeof(AbsenceReasonWrapper))
                                                    {
                                                        c = 'W';
                                                    }
                                                    else
                                                    {
                                                        if (type == typeof(IReductionReason) || type == typeof(ReductionReasonWrapper))
                                                        {
                                                            c = 'E';
                                                        }
                                                        else
                                                        {
                                                            if (type == typeof(IExternElement) || type == typeof(ExternElementWrapper))
                                                            {
                                                                c = 'X';
                                                            }
                                                            else
                                                            {
                                                                if (type == typeof(ITTElementFilter) || type == typeof(TTElementFilterWrapper))
                                                                {
                                                                    c = 'p';
                                                                }
                                                                else
                                                                {
                                                                    if (type == typeof(ITeacherGroup) || type == typeof(TeacherGroupWrapper))
                                                                    {
                                                                        c = 'l';
                                                                    }
                                                                    else
                                                                    {
                                                                        // Because the tests use exact equality, at most one
                                                                        // branch can match, so the order of these tests does
                                                                        // not change the result.
                                                                        if (type == typeof(IStudentGroup) || type == typeof(StudentGroupWrapper))
                                                                        {
                                                                            c = '#';
                                                                        }
                                                                        else if (type == typeof(IDepartment) || type == typeof(DepartmentWrapper))
                                                                        {
                                                                            c = 'M';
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
            return c;
        }
        /// <summary>
        /// Returns the object itself if it belongs to the native wrapper context, otherwise its sibling. If there is no sibling, null is returned.
        /// </summary>
        /// <param name="object">Object.</param>
        /// <returns>Object.</returns>
        public static object GetObjectForCurrentContext(object @object)
        {
            // Input that is not an IEntity, including null, gives null rather than the object
            // itself.
            object result = null;
            var entity = @object as IEntity;
            if (entity != null)
            {
                // Returns the entity unchanged when its Context is ObjectContext.NativeWrappers.
                // GetSibling is only consulted for entities in another context.
                if (entity.Context == ObjectContext.NativeWrappers)
                    return entity;
                var sibling = entity.GetSibling();
                if (sibling != null)
                    result = sibling;
            }
            return result;
        }

        /// <summary>
        /// Returns the ordered elements of the wrapper type for a code, each cast lazily to
        /// IElement when the sequence is enumerated. The department is read once from
        /// NativeWrappers, so NativeWrappers must be non-null here. Codes without a branch give
        /// null, including 'S', which does have a type in GetTypeZuArt.
        /// </summary>
        public static IEnumerable<IElement> GetElementCollection(char Art)
        {
            IDepartment currentDepartment = ObjectContext.NativeWrappers.CurrentDepartment;
            // Only the 'K', 'L', 'F', '#' and 'R' branches pass currentDepartment. All codes from
            // 'r' onward call GetOrderedElements without a department.
            if (Art == 'K')
                return ObjectContext.NativeWrappers.GetOrderedElements<IClass>(currentDepartment).Cast<IElement>();

            if (Art == 'L')
                return ObjectContext.NativeWrappers.GetOrderedElements<ITeacher>(currentDepartment).Cast<IElement>();

            if (Art == 'F')
                return ObjectContext.NativeWrappers.GetOrderedElements<ISubject>(currentDepartment).Cast<IElement>();

            if (Art == '#')
                return ObjectContext.NativeWrappers.GetOrderedElements<IStudentGroup>(currentDepartment).Cast<IElement>();

            if (Art == 'R')
                return ObjectContext.NativeWrappers.GetOrderedElements<IRoom>(currentDepartment).Cast<IElement>();

            if (Art == 'r')
                return ObjectContext.NativeWrappers.GetOrderedElements<IRoomGroup>().Cast<IElement>();

            if (Art == 'M')
                return ObjectContext.NativeWrappers.GetOrderedElements<IDepartment>().Cast<IElement>();

            if (Art == 'T')
                return ObjectContext.NativeWrappers.GetOrderedElements<IStudent>().Cast<IElement>();

            if (Art == 'H')
                return ObjectContext.NativeWrappers.GetOrderedElements<ICorridor>().Cast<IElement>();

            if (Art == 'G')
                return ObjectContext.NativeWrappers.GetOrderedElements<ILessonTimeScheme>().Cast<IElement>();

            if (Art == '=')
                return ObjectContext.NativeWrappers.GetOrderedElements<IDescription>().Cast<IElement>();

            if (Art == 'W')
                return ObjectContext.NativeWrappers.GetOrderedElements<IAbsenceReason>().Cast<IElement>();

            if (Art == 'E')
                return ObjectContext.NativeWrappers.GetOrderedElements<IReductionReason>().Cast<IElement>();

            if (Art == 'X')
                return ObjectContext.NativeWrappers.GetOrderedElements<IExternElement>().Cast<IElement>();

            if (Art == 'p')
                return ObjectContext.NativeWrappers.GetOrderedElements<ITTElementFilter>().Cast<IElement>();

            if (Art == 'l')
                return ObjectContext.NativeWrappers.GetOrderedElements<ITeacherGroup>().Cast<IElement>();

            return null;
        }
        /// <summary>
        /// A blank code returns every description through the '=' branch of GetElementCollection,
        /// ordered and lazily cast. Any other code builds a new list in the order of
        /// NativeWrappers.Descriptions, keeping only descriptions whose IsForArt accepts the code's
        /// type. For example, 'L' keeps descriptions for which IsForArt(typeof(ITeacher)) is true.
        /// </summary>
        public static IEnumerable<IElement> GetDescriptionCollection(char Art)
        {
            if (Art == ' ')
            {
                return GetElementCollection('=');
            }
            var list = new List<IElement>();                
            foreach (var desc in ObjectContext.NativeWrappers.Descriptions)
            {
                // The type depends only on Art, so every iteration computes the same value.
                var type = DataUtil.GetTypeZuArt(Art);
                if (desc.IsForArt(type))
                    list.Add(desc);
            }
            return list;
        }

        /// <summary>
        /// Materializes the sequence from GetElementCollection into a new array on each call; a code
        /// without a collection gives an empty array.
        /// </summary>
        public static IElement[] GetElementCollectionArray(char Art)
        {
            // The null-coalescing step turns the null from GetElementCollection into an empty
            // sequence before ToArray runs, so ToArray never sees null.
            return (GetElementCollection(Art) ?? Enumerable.Empty<IElement>()).ToArray();
        }

        /// <summary>
        /// The native record of a subject of the document, or null.
        /// </summary>
        public static unsafe CFa* GetNativeSubject(ISubject subject)
        {
            // The pattern match covers both a null subject and a subject that is not an
            // INativeWrapper; both give a null pointer. Otherwise the address from
            // GetNativeAddress is reinterpreted as CFa* without further checks.
            return subject is INativeWrapper wrapper ? (CFa*)wrapper.GetNativeAddress() : null;
        }

        /// <summary>
        /// Chooses the context stamped on wrappers by the GetWrapper overloads. It prefers
        /// NativeWrappers only when that context exists and reports Valid; the &amp;&amp;
        /// short-circuits, so Valid is not read on null. In every other case it returns
        /// ConstructionContext.
        /// </summary>
        private static IObjectContext GetWrapperContext()
        {
            if (ObjectContext.NativeWrappers != null && ObjectContext.NativeWrappers.Valid)
                return ObjectContext.NativeWrappers;
            return WrapperObjectContext.ConstructionContext;
        }
    }
}
