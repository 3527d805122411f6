/*
 * Wraps a lesson's native room requirement. Elements returned by avni for slots 1 and 2 resolve to
 * home and subject rooms or room groups, and each kind is told apart by the type byte at offset
 * 144. Equality and hashing follow the native address.
 */
using System.Runtime.InteropServices;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
	public class TTRoomRequirementWrapper : RoomNativeWrapper, ITTRoomRequirement
	{
		private TTLessonWrapper m_lesson;

		private int m_documentCount;

		/// <summary>
		/// Passing 0 as bAutoDelete means disposing this wrapper never deletes the CURaum.
		/// </summary>
		public unsafe TTRoomRequirementWrapper(TTLessonWrapper lesson, CURaum* pURaum, int DatenArt)
			: base(pURaum, 0, DatenArt)
		{
			m_lesson = lesson;
		}

		public virtual ITTLesson Lesson => m_lesson;

		public virtual unsafe ITTRoom HomeRoom
		{
			get
			{
				CElement* ptr = Module1.avni(NativeObject, 1);
				// The values 82 and 114 select different wrappers, so at most one of HomeRoom and
				// HomeRoomGroup is non-null for the same slot.
				if (ptr != null && *(sbyte*)((nint)ptr + 144) == 82)
				{
					return Module1.xcx((CRaum*)ptr, DatenArt);
				}
				return null;
			}
		}

		public virtual unsafe ITTRoomGroup HomeRoomGroup
		{
			get
			{
				CElement* ptr = Module1.avni(NativeObject, 1);
				if (ptr != null && *(sbyte*)((nint)ptr + 144) == 114)
				{
					return Module1.xcy((CRaumGruppe*)ptr, DatenArt);
				}
				return null;
			}
		}

		public virtual unsafe ITTRoom SubjectRoom
		{
			get
			{
				CElement* ptr = Module1.avni(NativeObject, 2);
				// When slot 2 holds the same element as slot 1, it is reported only as the home
				// entry and the subject properties return null. This also happens when both slots
				// are null.
				if ((nint)ptr == (nint)Module1.avni(NativeObject, 1))
				{
					return null;
				}
				if (ptr != null && *(sbyte*)((nint)ptr + 144) == 82)
				{
					return Module1.xcx((CRaum*)ptr, DatenArt);
				}
				return null;
			}
		}

		public virtual unsafe ITTRoomGroup SubjectRoomGroup
		{
			get
			{
				CElement* ptr = Module1.avni(NativeObject, 2);
				if ((nint)ptr == (nint)Module1.avni(NativeObject, 1))
				{
					return null;
				}
				if (ptr != null && *(sbyte*)((nint)ptr + 144) == 114)
				{
					return Module1.xcy((CRaumGruppe*)ptr, DatenArt);
				}
				return null;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool Equals(object obj)
		{
			if (obj is TTRoomRequirementWrapper tTRoomRequirementWrapper)
			{
				return tTRoomRequirementWrapper.NativeObject == NativeObject;
			}
			return false;
		}

		public override unsafe int GetHashCode()
		{
			return (int)(void*)NativeObject;
		}

		public virtual bool Valid => IsValid();
	}
}
