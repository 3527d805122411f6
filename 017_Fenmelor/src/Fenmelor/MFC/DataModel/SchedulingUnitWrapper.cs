/*
 * Wraps a native lesson record as a managed scheduling unit, reading and writing its fields
 * through a raw pointer at fixed byte offsets. The constructor calls Refresh, which rebuilds three
 * managed lists in order: timetable entries from the lesson's lines, room requirements from a
 * stored count, and then the resources gathered from those entries. Period-count and half-hour
 * setters write the native field and then call SetPeriodsPerWeek. CreateLesson and CreateVersion
 * obtain further wrappers and pass on this wrapper's context, and CreateVersion also passes on its
 * version list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using Fenmelor.DataModel;
using Fenmelor.FrameworkExtensions.Collections;
using Fenmelor.FrameworkExtensions;
using Fenmelor.Util;
using Module1Type = Module1;
using CUntType = CUnt;
using JeStuType = JeStu;
using CDatumsBereichType = CDatumsBereich;
using CBinDatumType = CBinDatum;
using CLeType = CLe;
using CKlaType = CKla;

namespace Fenmelor.MFC.DataModel
{
	public partial class SchedulingUnitWrapper : SchedulingUnitWrapperBase, ISchedulingUnit
	{
		/// <summary>
		/// Replaced by a new list on each RefreshLessonTTCollection, so an enumerable obtained
		/// earlier through LessonTTCollection keeps the old entries.
		/// </summary>
		protected BindingListEx<ILessonTT> m_pLessonTTCollection;

		/// <summary>
		/// Filled only by BuildSchedulableResourcesList from the current entries;
		/// OnCouplingListChanged rebuilds the entries but not this list.
		/// </summary>
		protected BindingListEx<ISchedulableResource> m_pSchedulableResources;

		/// <summary>
		/// One RoomRequirementWrapper per index below the count stored in the native record.
		/// </summary>
		protected BindingListEx<IRoomRequirement> m_pRoomRequirements;

		protected ITTHorizon m_pTTHorizon;

		protected bool m_bRefreshing;

		public unsafe SchedulingUnitWrapper(CUntType* pUnt)
			: base(pUnt)
		{
			// Builds all managed lists immediately, so the collection properties are non-null once
			// construction returns.
			this.Refresh();
		}

		/// <summary>
		/// Takes the wrapper from the factory instead of constructing it, then assigns the context
		/// to it and to each of its timetable entries. Entries built during construction copied
		/// whatever Context held then, so they receive this context here.
		/// </summary>
		public static unsafe SchedulingUnitWrapper CreateLesson(CUntType* pUnt, IObjectContext pContext)
		{
			SchedulingUnitWrapper unitWrapper = WrapperFactory.GetInstance().GetWrapper(pUnt, 1);
			unitWrapper.Context = pContext;
			IEnumerator<ILessonTT> enumerator = unitWrapper.LessonTTCollection.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					enumerator.Current.Context = pContext;
				}
			}
			finally
			{
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}
			return unitWrapper;
		}

		public override unsafe int Id
		{
			get
			{
				return (*(int*)((byte*)this.m_pObject + 720 / sizeof(byte)));
			}
		}

		public virtual unsafe LessonType Type
		{
			get
			{
				// A stored 0 means weekly periods and 1 yearly ones; any other value counts as variably
				// distributed periods.
				switch (*(byte*)((byte*)this.m_pObject + 780 / sizeof(byte)))
				{
					case 0:
					{
						return LessonType.WeeklyPeriods;
					}

					case 1:
					{
						return LessonType.YearlyPeriods;
					}

					default:
					{
						return LessonType.VariableDistributedPeriods;
					}
				}
			}
		}

		public virtual unsafe IDepartment Department
		{
			get
			{
				var pDepartment = Module1Type.GetDepartment(this.m_pObject);
				return DataUtil.GetWrapper(pDepartment);
			}
		}

		public virtual IEnumerable<ILessonTT> LessonTTCollection
		{
			get
			{
				return this.m_pLessonTTCollection;
			}
		}

		public virtual IEnumerable<ISchedulableResource> SchedulableResources
		{
			get
			{
				return this.m_pSchedulableResources;
			}
		}

		/// <summary>
		/// Uses the first period of the global time grid for every lesson: the field at offset 52
		/// minus the field at offset 48, taken as minutes. If those fields hold 525 and 480, the
		/// result is 45 minutes.
		/// </summary>
		public virtual unsafe TimeSpan SchedulableStandardDuration
		{
			get
			{
				JeStuType* pStunde = Module1Type.GetTimeGridPeriod(Module1Type.pZeiten, 1);
				return new TimeSpan(0, *(int*)((byte*)pStunde + 52 / sizeof(byte)) - *(int*)((byte*)pStunde + 48 / sizeof(byte)), 0);
			}
		}

		public virtual unsafe TimeSpan TotalTimeTarget
		{
			get
			{
				int num = 0;
				unsafe
				{
					// Non-zero only for yearly lessons. The standard duration is multiplied by the
					// stored count, so 45 minutes times 30 gives 1350 minutes. The half-hour flag
					// is not added here.
					if (*(byte*)((byte*)this.m_pObject + 780 / sizeof(byte)) == 1)
					{
						num = (int)(this.SchedulableStandardDuration.TotalMinutes * *(short*)((byte*)this.m_pObject + 678 / sizeof(byte)));
					}
				}
				return new TimeSpan(0, num, 0);
			}
		}

		public virtual unsafe TimeSpan WeeklyTimeTarget
		{
			get
			{
				int num = 0;
				unsafe
				{
					// Covers every type except yearly. With 45 minutes and a count of 3 this gives
					// 135; if bit 7 is set, (int)(45 * 0.5) = 22 is added, giving 157 minutes.
					if (*(byte*)((byte*)this.m_pObject + 780 / sizeof(byte)) != 1)
					{
						num = (int)(this.SchedulableStandardDuration.TotalMinutes * *(short*)((byte*)this.m_pObject + 678 / sizeof(byte)));
						if ((*(byte*)((byte*)this.m_pObject + 632 / sizeof(byte)) & 128) != 0)
						{
							num = (int)(this.SchedulableStandardDuration.TotalMinutes * 0.5) + num;
						}
					}
				}
				return new TimeSpan(0, num, 0);
			}
		}

		/// <summary>
		/// WeeklyPeriods and YearlyPeriods share one short field, and Type decides which of them
		/// reports it. Either setter writes the field whatever the type, so setting WeeklyPeriods
		/// on a yearly lesson changes YearlyPeriods. The short cast drops the high bits of values
		/// outside its range.
		/// </summary>
		public virtual int WeeklyPeriods
		{
			get
			{
				int result;
				unsafe
				{
					if (this.Type == LessonType.YearlyPeriods)
					{
						result = 0;
					}
					else
					{
						result = (*(short*)((byte*)this.m_pObject + 678 / sizeof(byte)));
					}
				}
				return result;
			}
			set
			{
				unsafe
				{
					*(short*)((byte*)this.m_pObject + 678 / sizeof(byte)) = (short)value;
					// Each setter that changes the count or the half-hour flag follows the write
					// with this same call.
					Module1Type.SetPeriodsPerWeek(this.m_pObject, 0);
				}
			}
		}

		public virtual bool WeeklyPeriodsWithHalfHour
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				unsafe
				{
					// The half-hour flag is bit 7 of the byte at offset 632.
					return (((byte)(*((byte*)this.m_pObject + 632 / sizeof(byte)))) >> 7) != 0;
				}
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				unsafe
				{
					byte* pFlags = (byte*)this.m_pObject + 632 / sizeof(byte);
					*pFlags = (byte)(*pFlags & 127 | (value ? 1 : 0) << 7);
					Module1Type.SetPeriodsPerWeek(this.m_pObject, 0);
				}
			}
		}

		public virtual int YearlyPeriods
		{
			get
			{
				int result;
				unsafe
				{
					if (this.Type == LessonType.YearlyPeriods)
					{
						result = (*(short*)((byte*)this.m_pObject + 678 / sizeof(byte)));
					}
					else
					{
						result = 0;
					}
				}
				return result;
			}
			set
			{
				unsafe
				{
					*(short*)((byte*)this.m_pObject + 678 / sizeof(byte)) = (short)value;
					Module1Type.SetPeriodsPerWeek(this.m_pObject, 0);
				}
			}
		}

		public virtual unsafe DateTimeRange TimeRange
		{
			get
			{
				CDatumsBereichType* pZeitraum = Module1Type.GetTimeRange(this.m_pObject);
				return new DateTimeRange(NetUtils.ConvertBinDatToDateTime((CBinDatumType*)((byte*)pZeitraum + 24)), NetUtils.ConvertBinDatToDateTime((CBinDatumType*)((byte*)pZeitraum + 36)));
			}
		}

		public virtual unsafe bool Ignored
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// The flag is bit 2 of the byte at offset 638.
				return ((*(byte*)((byte*)this.m_pObject + 638 / sizeof(byte))) & 4) >> 2 != 0;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				unsafe
				{
					*(sbyte*)((byte*)this.m_pObject + 638 / sizeof(byte)) ^= (sbyte)((value == true ? 4 : 0) & 4 ^ (*(byte*)((byte*)this.m_pObject + 638 / sizeof(byte)) & 4));
				}
			}
		}

		public virtual int PupilsMale
		{
			get
			{
				// Sums the entries' counts, and an empty collection gives 0. PupilsFemale works
				// the same way.
				int num = 0;
				IEnumerator<ILessonTT> enumerator = this.LessonTTCollection.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						num = enumerator.Current.PupilsMale + num;
					}
				}
				finally
				{
					if (enumerator != null)
					{
						enumerator.Dispose();
					}
				}
				return num;
			}
			set
			{
			}
		}

		public virtual int PupilsFemale
		{
			get
			{
				int num = 0;
				IEnumerator<ILessonTT> enumerator = this.LessonTTCollection.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						num = enumerator.Current.PupilsFemale + num;
					}
				}
				finally
				{
					if (enumerator != null)
					{
						enumerator.Dispose();
					}
				}
				return num;
			}
			set
			{
			}
		}

		public virtual unsafe Color BackColor
		{
			get
			{
				// Both colors depend on bit 64 of the byte at offset 635, and either setter sets
				// it. After one color is assigned, the other is read from its own field instead of
				// defaulting to White or Black.
				if ((((*(byte*)((byte*)this.m_pObject + 635 / sizeof(byte))) & 64) != 0))
				{
					return NetUtils.ConvertColor((uint)(*(int*)((byte*)this.m_pObject + 716 / sizeof(byte))));
				}
				return Color.White;
			}
			set
			{
				unsafe
				{
					*(int*)((byte*)this.m_pObject + 716 / sizeof(byte)) = (int)(NetUtils.ConvertColor(value));
					byte* pFlags = (byte*)this.m_pObject + 635 / sizeof(byte);
					*pFlags = (byte)(*pFlags | 64);
				}
			}
		}

		public virtual unsafe Color ForeColor
		{
			get
			{
				if ((((*(byte*)((byte*)this.m_pObject + 635 / sizeof(byte))) & 64) != 0))
				{
					return NetUtils.ConvertColor((uint)(*(int*)((byte*)this.m_pObject + 712 / sizeof(byte))));
				}
				return Color.Black;
			}
			set
			{
				unsafe
				{
					*(int*)((byte*)this.m_pObject + 712 / sizeof(byte)) = (int)(NetUtils.ConvertColor(value));
					byte* pFlags = (byte*)this.m_pObject + 635 / sizeof(byte);
					*pFlags = (byte)(*pFlags | 64);
				}
			}
		}

		public override unsafe ITTEntity CreateVersion(ITTHorizon horizon)
		{
			// Any ITTHorizon that is not a TTHorizonWrapper makes this cast throw
			// InvalidCastException.
			TTHorizonWrapper wrapper = (TTHorizonWrapper)horizon;
			// The horizon's index in the native period list is what selects the lesson version.
			int num = Module1Type.FindPeriodIndex((NativePtrList*)((byte*)Module1Type.pPerioden + 24), wrapper.NativeObject);
			CUntType* pUnit = Module1Type.GetLessonVersionForGivenTime(this.m_pObject, num);
			ITTEntity result;
			// A missing version, or one with bit 128 set at offset 635, yields
			// TTEntityDoesNotExist.Instance instead of a wrapper.
			if (pUnit != null && (((*(byte*)((byte*)pUnit + 635 / sizeof(byte))) & 128) == 0))
			{
				SchedulingUnitWrapper unitWrapper = SchedulingUnitWrapper.CreateLesson(pUnit, this.m_pContext);
				// The new version shares this wrapper's versions list rather than starting its
				// own.
				unitWrapper.m_pVersions = this.m_pVersions;
				result = unitWrapper;
			}
			else
			{
				result = TTEntityDoesNotExist.Instance;
			}
			return result;
		}

		public virtual unsafe double GetValue(ISchedulableResource resource)
		{
			// Returns 0 when the resource is neither a teacher nor a class, or when the lesson
			// does not contain it.
			double result = 0;
			CKlaType* pClass;
			CLeType* pTeacher;
			if (resource is ITeacher)
			{
				if (!LessonExtensions.HasTeacher(this, (ITeacher)resource))
				{
					result = 0;
				}
				else
				{
					pTeacher = NetUtils.GetNativeTeacher(resource);
					CUntType* pUnit = this.m_pObject;
					// The teacher's position in the lesson selects an entry of the int list at
					// offset 12, and that entry is passed on to GetTeacherValue.
					int num = Module1Type.GetIntListAt((NativeIntList*)((byte*)pUnit + 12), Module1Type.GetTeacherPosition(pUnit, pTeacher));
					// Native values are scaled by 100000, so 150000 becomes 1.5.
					result = (Module1Type.GetTeacherValue(this.m_pObject, (CElement*)pTeacher, num, 0) / 100000d);
				}
			}
			else if (resource is IClass)
			{
				if (!LessonExtensions.HasClass(this, (IClass)resource))
				{
					result = 0;
				}
				else
				{
					pClass = NetUtils.GetNativeClass(resource);
					result = (Module1Type.GetClassValue(this.m_pObject, (CElement*)pClass, 0, 0, 0) / 100000d);
				}
			}
			return result;
		}

		/// <summary>
		/// These three methods only delegate to LessonExtensions; the U1 attribute marshals the
		/// bool as one byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool HasSubject(ISubject aSubject)
		{
			return LessonExtensions.HasSubject(this, aSubject);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool HasTeacher(ITeacher aTeacher)
		{
			return LessonExtensions.HasTeacher(this, aTeacher);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool HasClass(IClass aClass)
		{
			return LessonExtensions.HasClass(this, aClass);
		}

		public void Refresh()
		{
			// BuildSchedulableResourcesList reads the entry list, so it has to run after
			// RefreshLessonTTCollection.
			this.RefreshLessonTTCollection();
			this.RefreshRoomRequirements();
			this.BuildSchedulableResourcesList();
		}

		protected void OnCouplingListChanged(object sender, ListChangedEventArgs eventArgs)
		{
			this.RefreshLessonTTCollection();
		}

		protected unsafe void RefreshRoomRequirements()
		{
			this.m_pRoomRequirements = new BindingListEx<IRoomRequirement>();
			// A count of zero or less leaves the list empty.
			int num = *(int*)((byte*)this.m_pObject + 208 / sizeof(byte));
			// Each wrapper keeps the record pointer and its own index rather than a copy of the
			// requirement.
			for (int index = 0; index < num; ++index) ((Collection<IRoomRequirement>)(this.m_pRoomRequirements)).Add(new RoomRequirementWrapper(this.m_pObject, index));
		}

		/// <summary>
		/// The horizon the lesson belongs to.
		/// </summary>
		public override unsafe ITTHorizon Horizon => DataUtil.GetWrapper(Module1Type.GetPeriode(this.m_pObject->m_nPeriode));

		/// <summary>
		/// The lesson's periods as slots of the week within its dates.
		/// </summary>
		public virtual unsafe IEnumerable<ScheduleSlot> Slots
		{
			get
			{
				var slots = new List<ScheduleSlot>();
				int grid = Module1Type.avnf(this.m_pObject);
				for (int i = 0; i < this.m_pObject->UntSInd.AnzElemente; i++)
				{
					// Entries for which the lookup returns null are skipped, so the result can
					// hold fewer slots than the lesson has entries.
					JeStw* pSlot = Module1Type.avne(Module1Type.avkl(grid), grid, ((CSpStu*)this.m_pObject->UntSInd.pFirstElement + i)->m_nStunde);
					if (pSlot != null)
					{
						// Every slot covers the lesson's whole TimeRange, and its start and end
						// period are the same.
						slots.Add(new ScheduleSlot(this.TimeRange, pSlot->m_nStunde, pSlot->m_nStunde, pSlot->m_nZeitraster) { Day = pSlot->m_nTag });
					}
				}
				return slots;
			}
		}

		public virtual unsafe string StatisticalCode
		{
			// Each read converts the native string anew, and each write goes straight into the
			// native record.
			get { return NetUtils.ConvertCStringToManaged(&this.m_pObject->m_strStatistikKz); }
			set { NetUtils.ConvertManagedToCString(&this.m_pObject->m_strStatistikKz, value); }
		}

		/// <summary>
		/// A new period of the lesson, not placed yet.
		/// </summary>
		public virtual unsafe ISchedulable CreateSchedulable()
		{
			return DataUtil.GetWrapper(Module1Type.NewStunde(this.m_pObject));
		}

		public override unsafe void DestroyNative()
		{
			Module1Type.xak(this.m_pObject);
		}

		/// <summary>
		/// One timetable entry per line of the lesson.
		/// </summary>
		protected unsafe void RefreshLessonTTCollection()
		{
			this.m_pLessonTTCollection = new BindingListEx<ILessonTT>();
			for (int i = 0; i < this.m_pObject->KoppZeilen.m_nSize; i++)
			{
				ILessonTT lessonTT = DataUtil.GetWrapper((CKoppZeile*)this.m_pObject->KoppZeilen[i]);
				// Copies this wrapper's current Context; CreateLesson assigns the context again
				// afterwards.
				lessonTT.Context = this.Context;
				this.m_pLessonTTCollection.Add(lessonTT);
			}
		}

		/// <summary>
		/// The teachers, classes and student groups' classes of the lesson's lines, each once.
		/// </summary>
		protected void BuildSchedulableResourcesList()
		{
			this.m_pSchedulableResources = new BindingListEx<ISchedulableResource>();
			foreach (ILessonTT lessonTT in this.m_pLessonTTCollection)
			{
				foreach (ISchedulableResource resource in lessonTT.SchedulableResources)
				{
					// Contains compares with the resources' Equals, so a teacher or class shared
					// by several lines is added once, in first-seen order.
					if (!this.m_pSchedulableResources.Contains(resource))
					{
						this.m_pSchedulableResources.Add(resource);
					}
				}
			}
		}
	}
}
