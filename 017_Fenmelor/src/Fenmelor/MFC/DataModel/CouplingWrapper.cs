/*
 * Wraps a native coupling, whose UnterrichtIndex points to the native lesson that owns it. Period
 * counts, time range, slots, type and colours belong to that lesson and are forwarded through
 * BaseLesson, which fetches a lesson wrapper from the factory on each access. Pupil counts, texts
 * and the value operation are stored on the coupling itself. The first character of m_Operation
 * decides the value rule: a digit means a constant, and an operator character selects one of the
 * Value* methods. OperatorType maps the chosen delegate back to an enum by method name.
 * StundentGroupWrapper is a name-only student group with fixed default values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Drawing;
using System.Runtime.InteropServices;
using Fenmelor.DataModel;
using Fenmelor.FrameworkExtensions;
using Fenmelor.FrameworkExtensions.Collections;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
    public partial class CouplingWrapper : CouplingWrapperBase, ICoupling
    {
        /// <summary>
        /// Returned unchanged by SchedulableResources and rebuilt by Refresh.
        /// </summary>
        protected BindingListEx<ISchedulableResource> m_pSchedulableResources;
        protected BindingListEx<IRoomRequirement> m_pRoomRequirements;

        #region IEntity Interface Implementation

        /// <summary>
        /// The lesson Id times 100 plus this coupling's position in the lesson's Couplings, matched
        /// by reference, e.g. the third coupling of lesson 57 gives 5702. If this instance is not
        /// in the list, the position equals the list length.
        /// </summary>
        public override int Id
        {
            get {
                int num = 0;
                foreach (var coupling in BaseLesson.Couplings)
                {
                    if (coupling == this)
                    {
                        break;
                    }
                    num++;
                }
                return BaseLesson.Id*100 + num;
            }
        }

        #endregion

        #region ICoupling Interface Implementation

        public virtual unsafe IParentLesson BaseLesson
        {
            get
            {
                // Each access asks the factory again and overwrites the returned wrapper's Context
                // with this coupling's Context.
                IParentLesson lesson = LessonWrapperFactory.GetInstance().GetWrapper(m_pObject->UnterrichtIndex);
                lesson.Context = Context;
                return lesson;
            }
        }

        public virtual IEnumerable<ISchedulableResource> SchedulableResources
        {
            get { return m_pSchedulableResources; }
        }

        public virtual  LessonType Type
        {
            get { return BaseLesson.Type; }
        }

        public virtual unsafe ISubject Subject
        {
            get { return LessonTT.Subject; }
            set {
                // The value must be a SubjectWrapper; any other ISubject fails the cast. If this
                // coupling is not in its lesson's list, the index is negative and nothing is
                // written.
                var nativeSubject = DataUtil.GetNativeSubject((SubjectWrapper)value);
                var couplingIndex = Module1.IndexOf(&m_pObject->UnterrichtIndex->m_CouplingList, m_pObject);
                if (couplingIndex >= 0)
                {
                    Module1.SetCouplingSubject(m_pObject->UnterrichtIndex, couplingIndex, nativeSubject, 0);
                }
            }
        }

        public virtual unsafe IDepartment Department
        {
            get { return DataUtil.GetWrapper(Module1.GetDepartment(m_pObject->UnterrichtIndex)); }
        }

        public virtual IEnumerable<IRoomRequirement> RoomRequirements
        {
            get { return m_pRoomRequirements; }
        }

        public virtual IEnumerable<ScheduleSlot> Slots
        {
            get { return BaseLesson.Slots; }
        }

        public virtual DateTimeRange TimeRange
        {
            get { return BaseLesson.TimeRange; }
        }

        /// <summary>
        /// Assigning through any coupling changes the whole lesson, and so every coupling of it.
        /// </summary>
        public virtual int WeeklyPeriods
        {
            get { return BaseLesson.WeeklyPeriods; }
            set { BaseLesson.WeeklyPeriods = value; }
        }

        public virtual bool WeeklyPeriodsWithHalfHour
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return BaseLesson.WeeklyPeriodsWithHalfHour;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                BaseLesson.WeeklyPeriodsWithHalfHour = value;
            }
        }
        
        public virtual int YearlyPeriods
        {
            get { return BaseLesson.YearlyPeriods; }
            set { BaseLesson.YearlyPeriods = value; }
        }

        public virtual unsafe int PupilsMale
        {
            get { return m_pObject->m_nPupilsMale; }
            // Stored as short, so values outside that range wrap.
            set { m_pObject->m_nPupilsMale = (short) value; }
        }

        public virtual unsafe int PupilsFemale
        {
            get
            {
                return m_pObject->m_nPupilsFemale;
            }
            set
            {
                m_pObject->m_nPupilsFemale = (short)value;
            }
        }

        public virtual unsafe string Text1
        {
            // Copied between the native CString field and a managed string on every access.
            get { return NetUtils.ConvertCStringToManaged(&m_pObject->m_Text1); }
            set { NetUtils.ConvertManagedToCString(&m_pObject->m_Text1, value); }
        }

        public virtual unsafe string Text2
        {
            get { return NetUtils.ConvertCStringToManaged(&m_pObject->m_Text2); }
            set { NetUtils.ConvertManagedToCString(&m_pObject->m_Text2, value); }
        }

        public virtual unsafe string StatisticalCode
        {
            get { return NetUtils.ConvertCStringToManaged(&m_pObject->m_StatisticalCode); }
            set { NetUtils.ConvertManagedToCString(&m_pObject->m_StatisticalCode, value); }
        }

        public virtual unsafe double ValueOrFactor
        {
            // A leading digit means the whole field holds the number, and 9 characters are parsed.
            // Otherwise the first character is the operator, and 4 characters after it are parsed.
            // The result is scaled down by 100000.
            get {
                var operation = m_pObject;
                sbyte c = operation->m_Operation;
                if (c >= '0' && c <= '9')
                {
                    return (double)Module1.Faktor(&operation->m_Operation, 9, 1) / 100000;
                }
                return (double) Module1.Faktor(&operation->m_Operation + 1, 4, 1) / 100000;
            }
            set {}
        }

        public virtual unsafe Func<double, double> OperatorForValue
        {
            get
            {
                // A new delegate bound to this instance is created on each call. Digits map to
                // ValueConstant, the operator characters *, +, = and / map to their methods, and
                // anything else gives null.
                sbyte c = m_pObject->m_Operation;
                Func<double, double> resfunc = null;
                if ((c >= '0' && c <= '9'))
                {
                    if (c != 0)
                    {
                        // Digits map to a constant, and each operator character to its own
                        // function. Any other character gives null, which OperatorType reports as
                        // None.
                        resfunc = ValueConstant;
                    }
                } 
                else if (c == '*')
                {
                    resfunc = ValueMultiply;
                } 
                else if (c == '+')
                {
                    resfunc = ValueSum;
                } 
                else if (c == '=')
                {
                    resfunc = ValueEquals;
                } 
                else if (c == '/')
                {
                    resfunc = ValueDivide;
                }
                return resfunc;
            }
            set { }
        }

        public virtual ValueCalculationOperatorEnum OperatorType
        {
            get
            {
                // Each check calls OperatorForValue again, so the native field is read once per
                // comparison.
                if (OperatorForValue == null)
                {
                    return ValueCalculationOperatorEnum.None;
                }
                // Matching is by method name, so renaming any of the Value* methods turns its
                // operator into None. ValueEquals and ValueConstant behave the same and are
                // told apart only by name.
                if (OperatorForValue.Method.Name == "ValueEquals")
                {
                    return ValueCalculationOperatorEnum.Equal;
                }
                if (OperatorForValue.Method.Name == "ValueMultiply")
                {
                    return ValueCalculationOperatorEnum.Multiply;
                }
                if (OperatorForValue.Method.Name == "ValueSum")
                {
                    return ValueCalculationOperatorEnum.Sum;
                }
                if (OperatorForValue.Method.Name == "ValueDivide")
                {
                    return ValueCalculationOperatorEnum.Divide;
                }
                return OperatorForValue.Method.Name == "ValueConstant" ? ValueCalculationOperatorEnum.Constant : ValueCalculationOperatorEnum.None;
            }
        }

        /// <summary>
        /// The colours belong to the lesson, so setting them through one coupling also changes
        /// every sibling coupling.
        /// </summary>
        public virtual Color BackColor
        {
            get
            {
                return BaseLesson.BackColor;
            }
            set
            {
                BaseLesson.BackColor = value;
            }
        }

        public virtual Color ForeColor
        {
            get
            {
                return BaseLesson.ForeColor;
            }
            set
            {
                BaseLesson.ForeColor = value;
            }
        }

        #endregion

        /// <summary>
        /// Teachers not on this coupling, and resources that are neither teacher nor class, give 0.
        /// Native values are scaled down by 100000.
        /// </summary>
        public virtual unsafe double GetValue(ISchedulableResource resource)
        {
            double value = 0;
            if (resource is ITeacher)
            {
                if (!this.HasTeacher((ITeacher)resource))
                {
                    return 0;
                }

                var teacherAssignMap = NetUtils.GetNativeTeacher(resource);
                var coupling = m_pObject;
                int num3 = Module1.IndexOf(&coupling->UnterrichtIndex->m_CouplingList, coupling);
                value = Module1.GetElementValue(m_pObject->UnterrichtIndex, (CElement*)teacherAssignMap, num3, 0) / 100000.0;
            }
            else if (resource is IClass)
            {
                // For a class, the value comes from this coupling's teacher, or from a null
                // element when there is none, with the final argument 1. The class passed in does
                // not affect the result.
                TeacherWrapper teacher = (TeacherWrapper)this.GetTeacher();
                CLe* teacherRaw = null;
                if (teacher != null)
                {
                    teacherRaw = teacher.NativeObject;
                }
                var coupling = m_pObject;
                int num3 = Module1.IndexOf(&coupling->UnterrichtIndex->m_CouplingList, coupling);
                value = Module1.GetElementValue(m_pObject->UnterrichtIndex, (CElement*)teacherRaw, num3, 1) / 100000.0;
            }
            return value;
        }

        /// <summary>
        /// Rebuilds the schedulable resources first, then the room requirements.
        /// </summary>
        public void Refresh()
        {
            BuildSchedulableResourcesList();
            RefreshRoomRequirements();
        }

        protected double ValueMultiply(double val)
        {
            // Each operation re-parses ValueOrFactor from the native field. ValueDivide follows
            // double rules, so a zero divisor gives infinity or NaN instead of throwing.
            return ValueOrFactor * val;
        }

        protected double ValueSum(double val)
        {
            return ValueOrFactor + val;
        }

        protected double ValueDivide(double val)
        {
            return ValueOrFactor / val;
        }

        protected double ValueEquals(double val)
        {
            // ValueEquals and ValueConstant both return the input unchanged.
            return val;
        }

        protected double ValueConstant(double val)
        {
            return val;
        }
    }

    /// <summary>
    /// A student group known only by its name: Id is 0, Context is always null and ignores
    /// assignment, and the remaining properties return fixed defaults.
    /// </summary>
    public class StundentGroupWrapper : IStudentGroup
    {
        string m_pName;

        public StundentGroupWrapper(string sName)
        {
            m_pName = sName;
        }

        #region IStudentGroup Interface Implementation

        public virtual int Id
        {
            get { return 0; }
        }

        public virtual IObjectContext Context
        {
            get { return null; }
            set { }
        }

        public virtual string Name
        {
            get { return m_pName; }
        }

        public virtual string LongName => m_pName;

        /// <summary>
        /// Every access allocates a new empty array.
        /// </summary>
        public virtual IEnumerable<IClass> Classes => new IClass[0];

        public virtual ISubject Subject => null;

        public virtual Color BackColor => Color.White;

        public virtual Color ForeColor => Color.Black;

        public virtual int SortKey => 0;

        public virtual bool Printable => true;

        public virtual IElement AllElements => AllElementsSingleton.Instance;

        /// <summary>
        /// Holds no resources, so there is nothing to release.
        /// </summary>
        public virtual void Destroy()
        {
        }

        #endregion
    }
}
