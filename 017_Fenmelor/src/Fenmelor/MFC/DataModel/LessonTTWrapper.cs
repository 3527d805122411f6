/*
 * Wraps one native lesson line (a CKoppZeile) and exposes it as an ILessonTT. Line fields are read
 * and written directly in native memory, either through named members or at fixed byte offsets.
 * Scheduling data such as slots, colours, the ignore flag and durations is delegated to the
 * wrapper of the line's scheduling unit, which is fetched from the factory on each access. The
 * teacher-and-classes list and the room requirements are snapshots held in binding lists built by
 * Refresh, which the constructor calls. The value properties decode a character field at offset
 * 126 into an operator and a scaled number.
 */
namespace Fenmelor.MFC.DataModel
{
	using System;
	using System.Collections;
	using System.Diagnostics.CodeAnalysis;
	using System.Collections.Generic;

	using Fenmelor.DataModel;
	using Fenmelor.FrameworkExtensions;
	using Fenmelor.FrameworkExtensions.Collections;
	using Fenmelor.Util;

	public partial class LessonTTWrapper : LessonTTWrapperBase, Fenmelor.DataModel.ILessonTT
	{
		#region ILessonTT Members

		/// <summary>
		/// Holds the teacher first, then the classes. Refresh replaces it with a new list, so lists
		/// handed out earlier are not updated.
		/// </summary>
		protected BindingListEx<ISchedulableResource> m_pSchedulableResources;

		/// <summary>
		/// Holds one entry per room requirement of the line's scheduling unit and is rebuilt by
		/// Refresh.
		/// </summary>
		protected BindingListEx<IRoomRequirement> m_pRoomRequirements;

		public override int Id
		{
			get
			{
				// The id combines the unit id with this line's position among the unit's lines.
				// For example, unit 7 with this line at index 2 gives 702. If the line is not
				// found, the index ends at the line count.
				int iIndex = 0;
				using (System.Collections.Generic.IEnumerator<Fenmelor.DataModel.ILessonTT> iterator = SchedulingUnit.LessonTTCollection.GetEnumerator())
				{
					while (iterator.MoveNext() && iterator.Current != this)
					{
						iIndex++;
					}
				}

				return SchedulingUnit.Id * 100 + iIndex;
			}
		}

		public virtual ISchedulingUnit SchedulingUnit
		{ 
			get 
			{

				unsafe
				{
					// Each read asks the factory for a wrapper of the line's unit and stamps it
					// with this line's context.
					ISchedulingUnit sulesson = SchedulingUnitWrapperFactory.GetInstance().GetWrapper(m_pObject->Einheit, 1);
					sulesson.Context = Context;
					return sulesson;
				}
			}
		}

		public virtual IEnumerable<ISchedulableResource> SchedulableResources
		{
			get 
			{ 
				return m_pSchedulableResources; 
			}
		}

		public virtual ISubject Subject
		{
			get
			{
				unsafe
				{
					return DataUtil.GetWrapper((CFa*)m_pObject->m_pFach);
				}
			}
			set
			{
				unsafe
				{
					CFa* pFachObj = Fenmelor.Util.DataUtil.GetNativeSubject(value);

					// The native setter works by line index within the unit. If this line is not
					// among the unit's lines, the index is negative and nothing is written.
					int i = Module1.IndexOfKoppZeile(&m_pObject->Einheit->KoppZeilen, m_pObject);

					if (i >= 0)
					{
						Module1.SetFach(m_pObject->Einheit, i, pFachObj, 0);
					}
				}			
			}
		}

		public virtual IEnumerable<IClass> Classes
		{
			get
			{
				return this.GetClasses();
			}
		}

		public virtual IDepartment Department
		{
			get 
			{ 
				unsafe 
				{
					// The department is taken from the line's scheduling unit, not from the line
					// itself.
					return DataUtil.GetWrapper(Module1.GetAbteilung(m_pObject->Einheit));
				}
			}
		}
		
		public virtual IEnumerable<IRoomRequirement> RoomRequirements
		{
			get
			{
				return m_pRoomRequirements;
			}
		}

		public virtual IEnumerable<ScheduleSlot> Slots
		{
			get 
			{ 
				return SchedulingUnit.Slots; 
			}
		}

		public virtual DateTimeRange TimeRange
		{
			get
			{
                return ((IAbstractLesson)SchedulingUnit).TimeRange;
            }
		}
		
		public virtual int PupilsMale
		{
			get
			{
				unsafe
				{
					// The count is stored natively as a 16-bit value at byte offset 136, and the
					// setter casts the int to short.
					return *(short*)((byte*)m_pObject + 136);
				}
			}
			set
			{
				unsafe
				{
					*(short*)((byte*)m_pObject + 136) = (short)value;
				}
			}
		}

		public virtual int PupilsFemale
		{
			get
			{
				unsafe
				{
					// Uses the same layout as PupilsMale, two bytes further on at offset 138.
					return *(short*)((byte*)m_pObject + 138);
				}
			}
			set
			{
				unsafe
				{
					*(short*)((byte*)m_pObject + 138) = (short)value;
				}
			}
		}

		public virtual string Text1
		{
			get
			{
				unsafe
				{
					// The text and code properties convert between a native string at a fixed offset
					// and a managed string.
					return NetUtils.ConvertCStringToManaged((ATL.CStringW*)((byte*)m_pObject + 72));
				}
			}
			set
			{
				unsafe
				{
					NetUtils.ConvertManagedToCString((ATL.CStringW*)((byte*)m_pObject + 72), value);
				}
			}
		}

		public virtual string Text2
		{
			get
			{
				unsafe
				{
					return NetUtils.ConvertCStringToManaged((ATL.CStringW*)((byte*)m_pObject + 76));
				}
			}
			set 
			{
				unsafe
				{
					NetUtils.ConvertManagedToCString((ATL.CStringW*)((byte*)m_pObject + 76), value);
				}
			}
		}

		public virtual string StatisticalCode
		{
			get
			{
				unsafe
				{
					return NetUtils.ConvertCStringToManaged((ATL.CStringW*)((byte*)m_pObject + 100));
				}
			}
			set
			{
				unsafe
				{
					NetUtils.ConvertManagedToCString((ATL.CStringW*)((byte*)m_pObject + 100), value);
				}
			}

		}

		public virtual double ValueOrFactor
		{
        	get
			{
				unsafe
				{
					CKoppZeile* pLesson = m_pObject;

					// If the character at offset 126 is a digit, the field holds a plain value and
					// nine characters from there are parsed. Otherwise that character is the
					// operator, and the number starts one byte later and is four characters long.
					// Module1.Faktor's result is divided by 100000, so 150000 becomes 1.5.
					if (*((sbyte*)(pLesson) + 126) >= '0' && *((sbyte*)(pLesson) + 126) <= '9') // Wert
					{
						return Module1.Faktor((sbyte*)(pLesson) + 126, 9, 1) / 100000.0;
					}
					else
					{
						return Module1.Faktor((sbyte*)(pLesson) + 127, 4, 1) / 100000.0;
					}
				}
			}			
			set
			{
			}
		}

		public virtual double Value
		{
			get
			{
				unsafe
				{
					CKoppZeile* pLesson = m_pObject;

					CUnt* pUnt = pLesson->Einheit;

					// Unlike ValueOrFactor, this asks the unit for the computed value of the
					// element taken from the line, at this line's index, and scales it down by
					// 100000.
					CLe* pElement = (CLe*)Module1.GetKoppZeileElement(pLesson, pUnt, 76);

					int elementIdIndex = Module1.IndexOfKoppZeile(&pUnt->KoppZeilen, m_pObject);

					return Module1.GetElementWert(pUnt, (CElement*)pElement, elementIdIndex, 0) / 100000.0;
				}
			}
		}

		public virtual Func<double, double> OperatorForValue
		{
			get
			{
				unsafe
				{
					// Maps the character at offset 126 to one of the private value methods below.
					// A digit selects ValueConstant; '*', '+', '=' and '/' select multiply, sum,
					// equals and divide; any other character gives null.
					sbyte c = *((sbyte*)(m_pObject) + 126);

					if (c >= '0' && c <= '9')	// Wert
					{
						if (c == 0)
						{
							return null;
						}
						else
						{
							return ValueConstant;
						}
					}
					else if (c == '*') // Multiplikation
					{
						return ValueMultiply;
					}
					else if (c == '+') // Addition
					{
						return ValueSum;
					}
					else if (c == '=') // Gleichsetzung
					{
						return ValueEquals;
					}
					else if (c == '/') // Division
					{
						return ValueDivide;
					}
					else
					{
						return null;
					}
				}
			}
            set { }
		}

        public virtual ValueCalculationOperatorEnum OperatorType
        {
            get
            {
                // The operator is identified by the delegate's method name, so renaming one of the
                // Value methods below turns its result into None. OperatorForValue is re-read from
                // native memory for each comparison.
                if (OperatorForValue == null)
                {
                    return ValueCalculationOperatorEnum.None;
                }

                if (OperatorForValue.Method.Name == "ValueEquals")
                {
                    return ValueCalculationOperatorEnum.Equal;
                }
                else if (OperatorForValue.Method.Name == "ValueMultiply")
                {
                    return ValueCalculationOperatorEnum.Multiply;
                }
                else if (OperatorForValue.Method.Name == "ValueSum")
                {
                    return ValueCalculationOperatorEnum.Sum;
                }
                else if (OperatorForValue.Method.Name == "ValueDivide")
                {
                    return ValueCalculationOperatorEnum.Divide;
                }
                else if (OperatorForValue.Method.Name == "ValueConstant")
                {
                    return ValueCalculationOperatorEnum.Constant;
                }

                return ValueCalculationOperatorEnum.None;
            }
        }

		public virtual System.Drawing.Color BackColor
		{
			get
			{
				// The colours live on the scheduling unit, so a change made through one line is
				// seen by the unit's other lines.
				return this.SchedulingUnit.BackColor;
			}

			set
			{
				this.SchedulingUnit.BackColor = value;
			}
		}

		public virtual System.Drawing.Color ForeColor
		{
			get
			{
				return this.SchedulingUnit.ForeColor;
			}

			set
			{
				this.SchedulingUnit.ForeColor = value;
			}
		}

		/// <summary>
		/// For a teacher not on this line the result is 0; otherwise it is the unit's element value
		/// for that teacher at this line's index, with last argument 0. For a class, the line's
		/// teacher is used instead (a null pointer when there is none) with last argument 1, so
		/// every class of the line gets the same figure. Any other resource type gives 0. All
		/// results are divided by 100000.
		/// </summary>
		public virtual double GetValue(ISchedulableResource resource)
		{
			double retVal = 0;

			unsafe
			{
				if (resource is ITeacher)
				{
					if (!(this.HasTeacher((ITeacher)resource)))
					{
						return 0;
					}

					CLe* pTeacher = NetUtils.GetNativeElement(resource);

					int elementIdIndex = Module1.IndexOfKoppZeile(&m_pObject->Einheit->KoppZeilen, m_pObject);

					retVal = Module1.GetElementWert(m_pObject->Einheit, (CElement*)(pTeacher), elementIdIndex, 0) / 100000.0;
				}
				else if (resource is IClass)
				{
					TeacherWrapper teacher = (TeacherWrapper)this.GetTeacher(); 

					CLe* pTeacher = null;
							
					if (teacher != null)
					{
						pTeacher = teacher.NativeObject;
					}

					int elementIdIndex = Module1.IndexOfKoppZeile(&m_pObject->Einheit->KoppZeilen, m_pObject);

					retVal = Module1.GetElementWert(m_pObject->Einheit, (CElement*)(pTeacher), elementIdIndex, 1) / 100000.0;
				}
			}
    
			return retVal;
		}

		/// <summary>
		/// Rebuilds both cached lists from native memory. Call it after the line's teacher, its
		/// classes or the unit's room requirements change.
		/// </summary>
		public void Refresh()
		{
			this.BuildSchedulableResourcesList();
			this.RefreshRoomRequirements();
		}

		#endregion

		/// <summary>
		/// The constructor fills both cached lists, so on a constructed wrapper they are not null.
		/// </summary>
		public unsafe LessonTTWrapper(CKoppZeile* pKoppZeile)
			: base(pKoppZeile)
		{
			this.Refresh();
		}

		public virtual ITeacher Teacher
		{
			get
			{
				unsafe
				{
					return DataUtil.GetWrapper((CLe*)m_pObject->m_pLehrer);
				}
			}
		}

		/// <summary>
		/// The line's (first) student group; setting one replaces the line's student groups.
		/// </summary>
		public virtual IStudentGroup StudentGroup
		{
			get
			{
				unsafe
				{
					return DataUtil.GetWrapper(Module1.avmf(&m_pObject->m_arSulergruppen));
				}
			}
			set
			{
				unsafe
				{
					m_pObject->m_arSulergruppen.m_nSize = 0;
					if (value != null)
					{
						// After the array size has been reset to zero, the value's native address
						// is passed to auzy at index 0.
						Module1.auzy(&m_pObject->m_arSulergruppen, 0, (void*)((INativeWrapper)value).GetNativeAddress());
					}
				}
			}
		}

		public virtual bool Ignored
		{
			get { return SchedulingUnit.Ignored; }
			set { SchedulingUnit.Ignored = value; }
		}

		public virtual TimeSpan SchedulableStandardDuration => SchedulingUnit.SchedulableStandardDuration;

		public virtual TimeSpan TotalTimeTarget => SchedulingUnit.TotalTimeTarget;

		public virtual ISchedulable CreateSchedulable()
		{
			return SchedulingUnit.CreateSchedulable();
		}

		protected unsafe IEnumerable<IClass> GetClasses()
		{
			// Wraps the native class array, tagged with 'K', and turns each pointer into a class
			// wrapper.
			return NativeElementList.Wrap(&m_pObject->m_arKlassen, 'K', p => DataUtil.GetWrapper((CKla*)p));
		}

		protected ITeacher GetTeacher()
		{
			return Teacher;
		}

		/// <summary>
		/// The line's teacher and classes.
		/// </summary>
		protected void BuildSchedulableResourcesList()
		{
			m_pSchedulableResources = new BindingListEx<ISchedulableResource>();
			if (Teacher != null)
			{
				m_pSchedulableResources.Add(Teacher);
			}
			foreach (IClass aClass in GetClasses())
			{
				m_pSchedulableResources.Add(aClass);
			}
		}

		/// <summary>
		/// The room requirements of the line's lesson.
		/// </summary>
		protected unsafe void RefreshRoomRequirements()
		{
			m_pRoomRequirements = new BindingListEx<IRoomRequirement>();
			// Adds one requirement per index below the unit's URaumCount. Each wrapper keeps only
			// the unit pointer and the index, so it reads the native data again on every access.
			for (int i = 0; i < m_pObject->Einheit->URaumCount; i++)
			{
				m_pRoomRequirements.Add(new RoomRequirementWrapper(m_pObject->Einheit, i));
			}
		}

		#region Privat Methoden

		/// <summary>
		/// The operator methods use ValueOrFactor as the stored operand. For example, multiplying
		/// with a factor of 1.5 turns 4 into 6.
		/// </summary>
		protected double ValueMultiply(double val)
		{
			return this.ValueOrFactor * val;
		}

		protected double ValueSum(double val)
		{
			return this.ValueOrFactor + val;
		}

		protected double ValueDivide(double val)
		{
			return this.ValueOrFactor / val;
		}

		/// <summary>
		/// Equals and Constant both return their argument unchanged; they differ only in the method
		/// name that OperatorType checks.
		/// </summary>
		protected double ValueEquals(double val)
		{
			return val;
		}

		protected double ValueConstant(double val)
		{
			return val;
		}

		#endregion
	}
}
