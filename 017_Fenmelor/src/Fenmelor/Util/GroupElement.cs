/*
 * These types wrap native timetable records (groups, events and teachers) behind managed
 * interfaces, reading and writing fields through fixed byte offsets from a native pointer. The two
 * holder base classes keep the pointer, an auto-delete flag and the DatenArt, and capture a data
 * source Guid at construction so that IsValid can later reject a wrapper whose source was replaced
 * or deactivated. Element classes build on the holders and share one flag byte at offset 104 for
 * colors, printability and marking. The leaf wrappers choose their own identity: native address in
 * the holders, Name in the TT and teacher wrappers, Id in EventWrapper.
 */
using ATL;
using Fenmelor.FrameworkExtensions;
using Fenmelor.FrameworkExtensions.Accounting;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Lingua;
using Fenmelor.MFC.Services;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Util;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Fenmelor.Util
{
	public partial class LessonDateSchemeNativeHolder : Fenmelor.DataModel.INativeWrapper, IDisposable
	{
		/// <summary>
		/// Clears the pointer after deleting, so IsValid reports false afterward and
		/// GetNativeAddress returns a zero address.
		/// </summary>
		public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

		/// <summary>
		/// Borrowed unless m_bAutoDelete is nonzero; only then does Dispose delete the native
		/// object.
		/// </summary>
		unsafe NativeGroup* m_pObject = null;
		int m_bAutoDelete = 0;
		/// <summary>
		/// Selects the data source token; 999 bypasses the token check in both the constructor and
		/// IsValid.
		/// </summary>
		readonly int m_datenArt;
		/// <summary>
		/// Set once in the constructor from the token's Guid, and compared against the current
		/// token's Guid in IsValid.
		/// </summary>
		Guid m_dataSourceGuid;

		public virtual unsafe IntPtr GetNativeAddress()
		{
			IntPtr intPtr = new IntPtr(m_pObject);
			IntPtr result = intPtr;
			return result;
		}

		/// <summary>
		/// Requires a non-null pointer and, for any DatenArt but 999, a token that is non-null,
		/// Active and carries the same Guid captured at construction.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool IsValid()
		{
			if (m_pObject == null)
			{
				return false;
			}
			switch (m_datenArt)
			{
			case 999:
				break;
			default:
			{
				IDataSourceToken dataSourceToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
				if (dataSourceToken != null && dataSourceToken.Active)
				{
					Guid guid = dataSourceToken.Guid;
					if (guid.Equals(m_dataSourceGuid))
					{
						break;
					}
				}
				return false;
			}
			}
			return true;
		}

		/// <summary>
		/// Identity is the native address: two wrappers of different classes around the same
		/// pointer are equal, and GetHashCode hashes the same address to match.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool Equals(object obj)
		{
			Fenmelor.DataModel.INativeWrapper nativeWrapper = obj as Fenmelor.DataModel.INativeWrapper;
			if (nativeWrapper != null)
			{
				IntPtr intPtr = nativeWrapper.GetNativeAddress();
				return m_pObject == intPtr.ToPointer();
			}
			return false;
		}

		public override int GetHashCode()
		{
			IntPtr nativeAddress = GetNativeAddress();
			return nativeAddress.GetHashCode();
		}

		public unsafe NativeGroup* NativeObject
		{
			get
			{
				return m_pObject;
			}
			set
			{
				m_pObject = value;
			}
		}

		public int AutoDelete
		{
			get
			{
				return m_bAutoDelete;
			}
			set
			{
				m_bAutoDelete = value;
			}
		}

		protected int DatenArt
		{
			get
			{
				return m_datenArt;
			}
		}

		/// <summary>
		/// Both the disposing and the finalizer path delete the native object only when auto-delete
		/// is set; with the default of 0 nothing is freed.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				if (m_bAutoDelete != 0)
				{
					DeleteObject();
				}
				return;
			}
			if (m_bAutoDelete != 0)
			{
				DeleteObject();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The token is read here rather than at first use, so IsValid compares against the source
		/// that was active when the wrapper was created.
		/// </summary>
		public unsafe LessonDateSchemeNativeHolder(NativeGroup* pObject, int bAutoDelete, int DatenArt)
		{
			m_pObject = pObject;
			m_bAutoDelete = bAutoDelete;
			m_datenArt = DatenArt;
			switch (m_datenArt)
			{
			case 999:
				break;
			default:
			{
				IDataSourceToken dataSourceToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
				// With no token, the Guid is left unset, and IsValid fails for as long as no token
				// with a matching Guid is found.
				if (dataSourceToken != null)
				{
					Guid guid = dataSourceToken.Guid;
					m_dataSourceGuid = guid;
				}
				break;
			}
			}
		}
	}
}
namespace Fenmelor.MFC.DataModel
{
	/// <summary>
	/// Element wrapper around a group; it passes auto-delete 0, so disposing never frees the record
	/// unless AutoDelete is set afterward.
	/// </summary>
	public class GroupElement : LessonDateSchemeNativeHolder, IElement
	{
		int m_hashCode = -1;

		/// <summary>
		/// The int at offset 128; the setter writes straight into the native record.
		/// </summary>
		public virtual unsafe int Id
		{
			get
			{
				return *(int*)((byte*)NativeObject + 128);
			}
			set
			{
				*(int*)((byte*)NativeObject + 128) = value;
			}
		}

		/// <summary>
		/// Name and LongName are copied out of the native CStringW fields at offsets 4 and 8 on
		/// each read.
		/// </summary>
		[DataMember]
		public virtual unsafe string Name
		{
			get
			{
				return NetUtils.ConvertCStringToManaged((CStringW*)((byte*)NativeObject + 4));
			}
		}

		public virtual unsafe string LongName
		{
			get
			{
				return NetUtils.ConvertCStringToManaged((CStringW*)((byte*)NativeObject + 8));
			}
		}

		/// <summary>
		/// Bit 0 of the flag byte at offset 104 covers both colors: while it is clear, both
		/// BackColor and ForeColor read as null.
		/// </summary>
		public virtual unsafe Color? BackColor
		{
			get
			{
				if ((*((byte*)NativeObject + 104) & 1) != 0)
				{
					return NetUtils.ConvertColor(*(uint*)((byte*)NativeObject + 140));
				}
				Color? result = null;
				return result;
			}
			set
			{
				if (value.HasValue)
				{
					// Setting a color while the flag is clear also seeds ForeColor with the
					// default held at offset 292 of pBildsirm. For example, setting Red gives
					// BackColor Red and ForeColor the default, where before both were null.
					Color valueOrDefault = value.GetValueOrDefault();
					*(int*)((byte*)NativeObject + 140) = (int)NetUtils.ConvertColor(valueOrDefault);
					if ((*((byte*)NativeObject + 104) & 1) == 0)
					{
						byte* num = (byte*)NativeObject + 104;
						*num |= 1;
						CBildsirm* ptr = (CBildsirm*)((byte*)Module1.pBildsirm + 292);
						*(int*)((byte*)NativeObject + 136) = *(int*)ptr;
					}
				}
				else
				{
					// Clearing resets the back color to the default at offset 296 of pBildsirm.
					// The shared flag drops only if the fore color already equals its default, so
					// a custom ForeColor keeps both readable.
					CBildsirm* ptr2 = (CBildsirm*)((byte*)Module1.pBildsirm + 296);
					*(int*)((byte*)NativeObject + 140) = *(int*)ptr2;
					if (*(int*)((byte*)NativeObject + 136) == *(int*)((byte*)Module1.pBildsirm + 292))
					{
						byte* num = (byte*)NativeObject + 104;
						*num &= 254;
					}
				}
			}
		}

		/// <summary>
		/// Mirror of BackColor with offsets 136 and 140 swapped; both setters must keep the same
		/// default pairing, or clearing one color would never drop the flag.
		/// </summary>
		public virtual unsafe Color? ForeColor
		{
			get
			{
				if ((*((byte*)NativeObject + 104) & 1) != 0)
				{
					return NetUtils.ConvertColor(*(uint*)((byte*)NativeObject + 136));
				}
				Color? result = null;
				return result;
			}
			set
			{
				if (value.HasValue)
				{
					Color valueOrDefault = value.GetValueOrDefault();
					*(int*)((byte*)NativeObject + 136) = (int)NetUtils.ConvertColor(valueOrDefault);
					if ((*((byte*)NativeObject + 104) & 1) == 0)
					{
						byte* num = (byte*)NativeObject + 104;
						*num |= 1;
						CBildsirm* ptr = (CBildsirm*)((byte*)Module1.pBildsirm + 296);
						*(int*)((byte*)NativeObject + 140) = *(int*)ptr;
					}
				}
				else
				{
					CBildsirm* ptr2 = (CBildsirm*)((byte*)Module1.pBildsirm + 292);
					*(int*)((byte*)NativeObject + 136) = *(int*)ptr2;
					if (*(int*)((byte*)NativeObject + 140) == *(int*)((byte*)Module1.pBildsirm + 296))
					{
						byte* num = (byte*)NativeObject + 104;
						*num &= 254;
					}
				}
			}
		}

		/// <summary>
		/// The byte at offset 144 is read as an element type character; its element data, offset by
		/// 4, serves as the format that wrz uses to compute the key for this record.
		/// </summary>
		public virtual unsafe int SortKey
		{
			get
			{
				return Module1.wrz((NativeFormat*)((byte*)Module1.GetElementDaten((char)*(sbyte*)((byte*)NativeObject + 144), 0) + 4), (CElement*)NativeObject);
			}
		}

		public unsafe virtual bool Printable
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// True when bit 3 of the flag byte is clear, so 0x00 gives true and 0x08 gives
				// false.
				return ((~*((byte*)NativeObject + 104) >> 3) & 1) != 0;
			}
		}

		public unsafe virtual bool Marked
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Bit 4 of the flag byte; for example 0x10 gives true and 0x01 gives false.
				return ((*((byte*)NativeObject + 104) & 0x10) >> 4) != 0;
			}
		}

		public override string ToString()
		{
			return string.Format("{0} ({1})", Name, LongName);
		}

		public unsafe GroupElement(NativeGroup* pElement, int DatenArt)
			: base(pElement, 0, DatenArt)
		{
		}
	}
	/// <summary>
	/// Keyed by Name instead of the native address, so two wrappers around different records with
	/// the same Name compare equal.
	/// </summary>
	public class TTLessonDateSchemeWrapper : GroupElement, ITTLessonDateScheme
	{
		public unsafe TTLessonDateSchemeWrapper(NativeGroup* pGroup, int DatenArt)
			: base(pGroup, DatenArt)
		{
		}

		public unsafe virtual DateScheme DateScheme
		{
			get
			{
				// When avfm returns null, the range at offset 144 of pDatum is used, so the getter
				// never passes null to ConvertDatumsBereich.
				CDatumsBereich* ptr = Module1.avfm(NativeObject, 0);
				if (ptr == null)
				{
					ptr = (CDatumsBereich*)((byte*)Module1.pDatum + 144);
				}
				return NetUtils.ConvertDatumsBereich(ptr);
			}
			set
			{
			}
		}

		public unsafe virtual IEnumerable<TTPeriodicWeek> PeriodicWeeks
		{
			get
			{
				List<TTPeriodicWeek> list = new List<TTPeriodicWeek>();
				// Bits of the ushort at offset 230 are tested from 0x8000 downward, and the first
				// set bit wins, so the list holds at most one entry. For example, 0x4001 yields
				// only WeekB, and 0 yields an empty list.
				if ((*(ushort*)((byte*)NativeObject + 230) & 0x8000) != 0)
				{
					list.Add(TTPeriodicWeek.WeekA);
				}
				else if ((*(ushort*)((byte*)NativeObject + 230) & 0x4000) != 0)
				{
					list.Add(TTPeriodicWeek.WeekB);
				}
				else if ((*(ushort*)((byte*)NativeObject + 230) & 0x2000) != 0)
				{
					list.Add(TTPeriodicWeek.WeekC);
				}
				else if ((*(ushort*)((byte*)NativeObject + 230) & 0x1000) != 0)
				{
					list.Add(TTPeriodicWeek.WeekD);
				}
				else if ((*(ushort*)((byte*)NativeObject + 230) & 0x800) != 0)
				{
					list.Add(TTPeriodicWeek.WeekE);
				}
				else if ((*(ushort*)((byte*)NativeObject + 230) & 0x400) != 0)
				{
					list.Add(TTPeriodicWeek.WeekF);
				}
				else if ((*(ushort*)((byte*)NativeObject + 230) & 0x200) != 0)
				{
					list.Add(TTPeriodicWeek.WeekG);
				}
				else if ((*(ushort*)((byte*)NativeObject + 230) & 0x100) != 0)
				{
					list.Add(TTPeriodicWeek.WeekH);
				}
				else if ((*(ushort*)((byte*)NativeObject + 230) & 0x80) != 0)
				{
					list.Add(TTPeriodicWeek.WeekI);
				}
				else if ((*(ushort*)((byte*)NativeObject + 230) & 0x40) != 0)
				{
					list.Add(TTPeriodicWeek.WeekJ);
				}
				else if ((*(ushort*)((byte*)NativeObject + 230) & 0x20) != 0)
				{
					list.Add(TTPeriodicWeek.WeekK);
				}
				else if ((*(ushort*)((byte*)NativeObject + 230) & 0x10) != 0)
				{
					list.Add(TTPeriodicWeek.WeekL);
				}
				else if ((*(ushort*)((byte*)NativeObject + 230) & 8) != 0)
				{
					list.Add(TTPeriodicWeek.WeekM);
				}
				else if ((*(ushort*)((byte*)NativeObject + 230) & 4) != 0)
				{
					list.Add(TTPeriodicWeek.WeekN);
				}
				else if ((*(ushort*)((byte*)NativeObject + 230) & 2) != 0)
				{
					list.Add(TTPeriodicWeek.WeekO);
				}
				else if ((*(ushort*)((byte*)NativeObject + 230) & 1) != 0)
				{
					list.Add(TTPeriodicWeek.WeekP);
				}
				return list;
			}
		}

		/// <summary>
		/// Ignored and Fixed read named fields of the native struct, not raw offsets.
		/// </summary>
		public unsafe virtual bool Ignored => NativeObject->m_bIgnored != 0;

		public unsafe virtual bool Fixed => NativeObject->m_bFixed != 0;

		public virtual bool Valid
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return IsValid();
			}
		}

		/// <summary>
		/// Accepts any ITTLessonDateScheme with an equal Name; GetHashCode hashes Name to stay
		/// consistent with this.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Equals(object obj)
		{
			ITTLessonDateScheme val = obj as ITTLessonDateScheme;
			if (val != null && ((IElement)val).Name.Equals(Name))
			{
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			return Name.GetHashCode();
		}
	}
	/// <summary>
	/// Event wrapper; unlike the element classes, its identity is the int Id at offset 148, used by
	/// both Equals and GetHashCode.
	/// </summary>
	public class EventWrapper : NativeEventWrapper, IEvent, Fenmelor.DataModel.IEvent
	{
		public unsafe EventWrapper(CVeranstaltung* pVA, int DatenArt)
			: base(pVA, 0, DatenArt)
		{
		}

		public unsafe virtual int Id
		{
			get
			{
				return *(int*)((byte*)NativeObject + 148);
			}
		}

		public unsafe virtual Fenmelor.FrameworkExtensions.Time.DateTimeRange Time
		{
			get
			{
				// Combines the two CBinDatum values at offsets 160 and 172 with the results of
				// avmg and avmh, each called with -1, into one range.
				return NetUtils.ConvertDateTimeRange(*(CBinDatum*)((byte*)NativeObject + 160), Module1.avmg(NativeObject, -1), *(CBinDatum*)((byte*)NativeObject + 172), Module1.avmh(NativeObject, -1));
			}
		}

		/// <summary>
		/// Teachers, Classes and Rooms all filter the same m_arElemente array by type character
		/// 'L', 'K' and 'R', creating a new wrapper per item.
		/// </summary>
		public unsafe virtual IEnumerable<ITeacher> Teachers => NativeElementList.Wrap(&NativeObject->m_arElemente, 'L', p => (ITeacher)new TeacherWrapper((NativeTeacher*)p, DatenArt));

		public unsafe virtual IEnumerable<IClass> Classes => NativeElementList.Wrap(&NativeObject->m_arElemente, 'K', p => (IClass)new ClassWrapper((ClassRecord*)p, DatenArt));

		public unsafe virtual IEnumerable<IRoom> Rooms => NativeElementList.Wrap(&NativeObject->m_arElemente, 'R', p => (IRoom)new RoomWrapper((CRaum*)p, DatenArt));

		/// <summary>
		/// The explicit interface versions go through DataUtil.GetWrapper instead of constructing a
		/// wrapper directly.
		/// </summary>
		unsafe IEnumerable<Fenmelor.DataModel.IClass> Fenmelor.DataModel.IEvent.Classes => NativeElementList.Wrap(&NativeObject->m_arElemente, 'K', p => DataUtil.GetWrapper((ClassRecord*)p));

		/// <summary>
		/// The subject pointer is stored as a 32-bit int at offset 156 and is passed on without a
		/// null check.
		/// </summary>
		unsafe Fenmelor.DataModel.ISubject Fenmelor.DataModel.IEvent.Subject => DataUtil.GetWrapper((NativeSubject*)*(int*)((byte*)NativeObject + 156));

		public unsafe virtual ISubject Subject
		{
			get
			{
				// Same field as the explicit Subject, but a null pointer yields null instead of a
				// wrapper.
				NativeSubject* ptr = (NativeSubject*)*(int*)((byte*)NativeObject + 156);
				if (ptr != null)
				{
					return new SubjectWrapper(ptr, base.DatenArt);
				}
				return null;
			}
		}

		public unsafe virtual IStudentGroup StudentGroup
		{
			get
			{
				// The group is looked up through the container at offset 28, not read from a
				// direct pointer field.
				CSulergruppe* ptr = Module1.avmf((CSulergruppeContainer*)((byte*)NativeObject + 28));
				if (ptr != null)
				{
					return new StudentGroupWrapper(ptr, base.DatenArt);
				}
				return null;
			}
		}

		public unsafe virtual IAbsenceReason Reason
		{
			get
			{
				// A null pointer at offset 152 means the event has no reason.
				CAbsenzGrund* ptr = (CAbsenzGrund*)*(int*)((byte*)NativeObject + 152);
				if (ptr != null)
				{
					return new AbsenceReasonWrapper(ptr, base.DatenArt);
				}
				return null;
			}
		}

		public unsafe virtual string Text
		{
			get
			{
				// Copied from the CStringW at offset 24 on each read.
				return NetUtils.ConvertCStringToManaged((CStringW*)((byte*)NativeObject + 24));
			}
		}

		public virtual bool Valid
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return IsValid();
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Equals(object obj)
		{
			// Compares only the Id; two events with the same Id are equal even if their other
			// fields differ.
			IEvent val = obj as IEvent;
			if (val != null)
			{
				int id = val.Id;
				return id.Equals(Id);
			}
			return false;
		}

		public override int GetHashCode()
		{
			return Id;
		}
	}
}
namespace Fenmelor.Util
{
	public partial class TeacherNativeBase : DataModelEntity, Fenmelor.DataModel.INativeWrapper, IDisposable
	{
		/// <summary>
		/// Same deletion and pointer-clearing rule as the group holder, applied to a teacher
		/// record.
		/// </summary>
		public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

		unsafe NativeTeacher* m_pObject = null;
		int m_bAutoDelete = 0;
		readonly int m_datenArt;
		Guid m_dataSourceGuid;

		public virtual unsafe IntPtr GetNativeAddress()
		{
			IntPtr intPtr = new IntPtr(m_pObject);
			IntPtr result = intPtr;
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool IsValid()
		{
			if (m_pObject == null)
			{
				return false;
			}
			switch (m_datenArt)
			{
			case 999:
				break;
			default:
			{
				IDataSourceToken dataSourceToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
				if (dataSourceToken != null && dataSourceToken.Active)
				{
					Guid guid = dataSourceToken.Guid;
					if (guid.Equals(m_dataSourceGuid))
					{
						break;
					}
				}
				return false;
			}
			}
			return true;
		}

		/// <summary>
		/// Equality by native address, matched by the address-based GetHashCode below.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool Equals(object obj)
		{
			Fenmelor.DataModel.INativeWrapper nativeWrapper = obj as Fenmelor.DataModel.INativeWrapper;
			if (nativeWrapper != null)
			{
				IntPtr intPtr = nativeWrapper.GetNativeAddress();
				return m_pObject == intPtr.ToPointer();
			}
			return false;
		}

		public override int GetHashCode()
		{
			IntPtr nativeAddress = GetNativeAddress();
			return nativeAddress.GetHashCode();
		}

		public unsafe NativeTeacher* NativeObject
		{
			get
			{
				return m_pObject;
			}
			set
			{
				m_pObject = value;
			}
		}

		public int AutoDelete
		{
			get
			{
				return m_bAutoDelete;
			}
			set
			{
				m_bAutoDelete = value;
			}
		}

		protected int DatenArt
		{
			get
			{
				return m_datenArt;
			}
		}

		/// <summary>
		/// Frees the teacher record only when auto-delete is nonzero, on either path.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				if (m_bAutoDelete != 0)
				{
					DeleteObject();
				}
				return;
			}
			if (m_bAutoDelete != 0)
			{
				DeleteObject();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Captures the token Guid at construction, as the group holder does.
		/// </summary>
		public unsafe TeacherNativeBase(NativeTeacher* pObject, int bAutoDelete, int DatenArt)
		{
			m_pObject = pObject;
			m_bAutoDelete = bAutoDelete;
			m_datenArt = DatenArt;
			switch (m_datenArt)
			{
			case 999:
				break;
			default:
			{
				IDataSourceToken dataSourceToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
				if (dataSourceToken != null)
				{
					Guid guid = dataSourceToken.Guid;
					m_dataSourceGuid = guid;
				}
				break;
			}
			}
		}
	}
}
namespace Fenmelor.MFC.DataModel
{
	public partial class TeacherElement : TeacherNativeBase, IElement
	{
		int m_hashCode = -1;

		/// <summary>
		/// Id, names, colors, SortKey and flags use the same offsets and rules as GroupElement; any
		/// change to the shared layout must be made in both.
		/// </summary>
		public virtual unsafe int Id
		{
			get
			{
				return *(int*)((byte*)NativeObject + 128);
			}
			set
			{
				*(int*)((byte*)NativeObject + 128) = value;
			}
		}

		[DataMember]
		public virtual unsafe string Name
		{
			get
			{
				return NetUtils.ConvertCStringToManaged((CStringW*)((byte*)NativeObject + 4));
			}
		}

		public virtual unsafe string LongName
		{
			get
			{
				return NetUtils.ConvertCStringToManaged((CStringW*)((byte*)NativeObject + 8));
			}
		}

		/// <summary>
		/// Bit 0 at offset 104 is shared with ForeColor; setting a color while it is clear seeds
		/// the other color from its pBildsirm default.
		/// </summary>
		public virtual unsafe Color? BackColor
		{
			get
			{
				if ((*((byte*)NativeObject + 104) & 1) != 0)
				{
					return NetUtils.ConvertColor(*(uint*)((byte*)NativeObject + 140));
				}
				Color? result = null;
				return result;
			}
			set
			{
				if (value.HasValue)
				{
					Color valueOrDefault = value.GetValueOrDefault();
					*(int*)((byte*)NativeObject + 140) = (int)NetUtils.ConvertColor(valueOrDefault);
					if ((*((byte*)NativeObject + 104) & 1) == 0)
					{
						byte* num = (byte*)NativeObject + 104;
						*num |= 1;
						CBildsirm* ptr = (CBildsirm*)((byte*)Module1.pBildsirm + 292);
						*(int*)((byte*)NativeObject + 136) = *(int*)ptr;
					}
				}
				else
				{
					// Clearing drops the shared flag only when ForeColor already equals its
					// default at offset 292.
					CBildsirm* ptr2 = (CBildsirm*)((byte*)Module1.pBildsirm + 296);
					*(int*)((byte*)NativeObject + 140) = *(int*)ptr2;
					if (*(int*)((byte*)NativeObject + 136) == *(int*)((byte*)Module1.pBildsirm + 292))
					{
						byte* num = (byte*)NativeObject + 104;
						*num &= 254;
					}
				}
			}
		}

		public virtual unsafe Color? ForeColor
		{
			get
			{
				if ((*((byte*)NativeObject + 104) & 1) != 0)
				{
					return NetUtils.ConvertColor(*(uint*)((byte*)NativeObject + 136));
				}
				Color? result = null;
				return result;
			}
			set
			{
				if (value.HasValue)
				{
					Color valueOrDefault = value.GetValueOrDefault();
					*(int*)((byte*)NativeObject + 136) = (int)NetUtils.ConvertColor(valueOrDefault);
					if ((*((byte*)NativeObject + 104) & 1) == 0)
					{
						byte* num = (byte*)NativeObject + 104;
						*num |= 1;
						CBildsirm* ptr = (CBildsirm*)((byte*)Module1.pBildsirm + 296);
						*(int*)((byte*)NativeObject + 140) = *(int*)ptr;
					}
				}
				else
				{
					// Clearing drops the shared flag only when BackColor already equals its
					// default at offset 296.
					CBildsirm* ptr2 = (CBildsirm*)((byte*)Module1.pBildsirm + 292);
					*(int*)((byte*)NativeObject + 136) = *(int*)ptr2;
					if (*(int*)((byte*)NativeObject + 140) == *(int*)((byte*)Module1.pBildsirm + 296))
					{
						byte* num = (byte*)NativeObject + 104;
						*num &= 254;
					}
				}
			}
		}

		public virtual unsafe int SortKey
		{
			get
			{
				return Module1.wrz((NativeFormat*)((byte*)Module1.GetElementDaten((char)*(sbyte*)((byte*)NativeObject + 144), 0) + 4), (CElement*)NativeObject);
			}
		}

		public unsafe virtual bool Printable
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Clear bit 3 means printable: 0x00 gives true, 0x08 gives false.
				return ((~*((byte*)NativeObject + 104) >> 3) & 1) != 0;
			}
		}

		public unsafe virtual bool Marked
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return ((*((byte*)NativeObject + 104) & 0x10) >> 4) != 0;
			}
		}

		public override string ToString()
		{
			return string.Format("{0} ({1})", Name, LongName);
		}

		public unsafe TeacherElement(NativeTeacher* pElement, int DatenArt)
			: base(pElement, 0, DatenArt)
		{
		}

		/// <summary>Whether the element's statistic codes (the byte array at offset 84) hold the code.</summary>
		public unsafe bool IsStatistikKzSet(char kz) => Module1.IndexOf((CByteArray*)((byte*)NativeObject + 84), (byte)kz) >= 0;

		/// <summary>
		/// Acts only on a change: an absent code is added only when value is true, and a present
		/// code is removed only when value is false, so repeated calls do not create duplicates.
		/// </summary>
		public unsafe void SetStatistikKz([MarshalAs(UnmanagedType.U2)] char kz, [MarshalAs(UnmanagedType.U1)] bool value)
		{
			bool flag = IsStatistikKzSet(kz);
			if (flag)
			{
				if (!value)
				{
					Module1.avgo((CByteArray2*)((byte*)NativeObject + 84), (byte)kz);
				}
			}
			else if (value)
			{
				byte* nativeAddress = (byte*)NativeObject + 84;
				// Passes the int stored 8 bytes into the byte array as the position argument to
				// avgn.
				Module1.avgn((CByteArray*)nativeAddress, *(int*)(nativeAddress + 8), (byte)kz);
			}
		}
	}
	/// <summary>
	/// Equality and hashing by Name, as in the lesson date scheme wrapper.
	/// </summary>
	public class TTTeacherWrapper : TeacherElement, ITTTeacher
	{
		public unsafe TTTeacherWrapper(NativeTeacher* pLe, int DatenArt)
			: base(pLe, DatenArt)
		{
		}

		public unsafe virtual bool IsQuestionMarkTeacher
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				int num;
				// Any nonzero result from avny counts as true.
				if (Module1.avny(NativeObject) == 0)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				return num != 0;
			}
		}

		public unsafe virtual IValue WeeklyTarget
		{
			get
			{
				int num = 0;
				int num2 = 1000;
				ValueUnit unitsPerWeek = ValueUnit.UnitsPerWeek;
				// When bit 3 of the byte at offset 5437 is set, the target is a fixed 0.
				if ((*((byte*)NativeObject + 5437) & 8) != 0)
				{
					return Value.Fixed(num, unitsPerWeek, LingNet.Instance.Txt(6076, 1));
				}
				// Stored in thousandths: an int of 25500 at offset 5508 yields 25.5 units per
				// week.
				return Value.Fixed((decimal)(*(int*)((byte*)NativeObject + 5508)) / (decimal)num2, unitsPerWeek, LingNet.Instance.Txt(6076, 1));
			}
		}

		public unsafe virtual ITTRoom HomeRoom
		{
			get
			{
				// A home room number of 0 means none, and xcx is not called.
				if (*(int*)((byte*)NativeObject + 112) == 0)
				{
					return null;
				}
				return Module1.xcx(*(int*)((byte*)NativeObject + 112), 0);
			}
		}

		/// <summary>
		/// The home room number can name a room group as well; the group of that number, if any.
		/// </summary>
		public unsafe virtual ITTRoomGroup HomeRoomGroup
		{
			get
			{
				if (*(int*)((byte*)NativeObject + 112) == 0)
				{
					return null;
				}
				// Looked up with the main DatenArt, not the DatenArt of this wrapper.
				return Module1.xcy(*(int*)((byte*)NativeObject + 112), CEnvironmentService.MainDatenArt);
			}
		}

		/// <summary>
		/// The department of the teacher's record, as a class has one; number 0 is none.
		/// </summary>
		public unsafe virtual IEnumerable<ITTDepartment> Departments => Module1.GetDepartments(NativeObject->m_iAbteilung, DatenArt);

		public virtual bool Valid
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return IsValid();
			}
		}

		/// <summary>
		/// Any ITTTeacher with an equal Name is equal, whatever its native address.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Equals(object obj)
		{
			ITTTeacher val = obj as ITTTeacher;
			if (val != null && ((IElement)val).Name.Equals(Name))
			{
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			return Name.GetHashCode();
		}
	}
	/// <summary>
	/// Teacher wrapper for the data model; several values are computed by wrapping the same record
	/// in a fresh TTTeacherWrapper.
	/// </summary>
	public class TeacherWrapper : TeacherElement, ITeacher, Fenmelor.DataModel.ITeacher
	{
		public unsafe TeacherWrapper(NativeTeacher* pLe, int DatenArt)
			: base(pLe, DatenArt)
		{
		}

		public static unsafe TeacherWrapper CreateTeacher(NativeTeacher* pLe, Fenmelor.DataModel.IObjectContext pContext)
		{
			// The factory is asked for DatenArt 1, whatever data source the caller holds, and the
			// given context is then attached.
			TeacherWrapper teacher = TeacherWrapperFactory.GetInstance().GetWrapper(pLe, 1);
			teacher.Context = pContext;
			return teacher;
		}

		/// <summary>
		/// The subjects and subject groups the teacher is qualified to teach, with their levels.
		/// </summary>
		public unsafe virtual IEnumerable<Fenmelor.DataModel.ITeacherQualification> Qualifications =>
			new TTTeacherQualificationWrapperDao().GetQualifications(NativeObject).Select(q => (Fenmelor.DataModel.ITeacherQualification)new TeacherQualification(
				q.Subjects.Select(s => DataUtil.GetWrapper((NativeSubject*)((Fenmelor.DataModel.INativeWrapper)s).GetNativeAddress())).FirstOrDefault(),
				q.SubjectGroups.FirstOrDefault()?.Name, q.Levels)).ToList();

		/// <summary>
		/// A standby lesson of the teacher takes a period of the slot.
		/// </summary>
		public unsafe virtual bool IsStandby(Fenmelor.DataModel.ScheduleSlot slot) => Module1.IsElementBusy((CElement*)NativeObject, slot.Day, slot.PeriodNumberFrom, slot.PeriodNumberTo, Module1.StandbyLesson);

		/// <summary>
		/// Reuses the TTTeacherWrapper rule, so a 25500 stored value becomes 25.5 here.
		/// </summary>
		public unsafe virtual double WeeklyTarget => (double)new TTTeacherWrapper(NativeObject, DatenArt).WeeklyTarget.Amount;

		/// <summary>
		/// Asks the accounting service for the total with null as the second argument and converts
		/// the decimal amount to double.
		/// </summary>
		public unsafe virtual double LessonValue => (double)Fenmelor.Services.Timetabling.TTAccountingService.Instance.GetTotalLessonValueForTeacher(new TTTeacherWrapper(NativeObject, DatenArt), null).Amount;

		/// <summary>
		/// Scaled by 100000: a native value of 250000 gives 2.5.
		/// </summary>
		public unsafe virtual double ReductionValue => Module1.GetReduktionWert(NativeObject) / 100000.0;

		public unsafe virtual bool IsQuestionMarkTeacher
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				int num;
				if (Module1.avny(NativeObject) == 0)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				return num != 0;
			}
		}

		/// <summary>
		/// Statistic code '0' marks an element that WebUntis leaves out, as for classes.
		/// </summary>
		public virtual bool WebUntisExclude => IsStatistikKzSet('0');

		public virtual bool Valid
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return IsValid();
			}
		}

		/// <summary>
		/// Equality by Name among ITeacher instances, matched by the Name-based hash below.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Equals(object obj)
		{
			ITeacher teacher = obj as ITeacher;
			if (teacher != null && ((IElement)teacher).Name.Equals(Name))
			{
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			return Name.GetHashCode();
		}
	}
}
