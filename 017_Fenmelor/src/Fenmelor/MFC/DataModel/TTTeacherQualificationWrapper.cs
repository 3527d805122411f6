using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Fenmelor.FrameworkExtensions;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Util;
using NodaTime;

namespace Fenmelor.MFC.DataModel
{
	public partial class TTTeacherQualificationWrapper : TeacherQualificationNativeWrapper, ITTTeacherQualification
	{
		private unsafe CElementDaten* m_pFaDatUser;

		private unsafe CElementDaten* m_pFachGruppeDatUser;

		/// <summary>
		/// The subject and subject group named by the record are looked up in the given element data.
		/// </summary>
		public unsafe TTTeacherQualificationWrapper(LBef* pBef, CElementDaten* pFaDatUser, CElementDaten* pFachGruppeDatUser, int DatenArt)
			: base(pBef, 0, DatenArt)
		{
			m_pFaDatUser = pFaDatUser;
			m_pFachGruppeDatUser = pFachGruppeDatUser;
		}

		public virtual unsafe int Id => NativeObject->m_nId;

		/// <summary>
		/// The subject whose short name the record holds at offset 4 (none when it names a subject group).
		/// </summary>
		public virtual unsafe IEnumerable<ITTSubject> Subjects => Named(m_pFaDatUser, p => (ITTSubject)new TTSubjectWrapper((NativeSubject*)p, DatenArt));

		/// <summary>
		/// The subject group whose short name the record holds at offset 4 (none when it names a subject).
		/// </summary>
		public virtual unsafe IEnumerable<ITTSubjectGroup> SubjectGroups => Named(m_pFachGruppeDatUser, p => (ITTSubjectGroup)new TTSubjectGroupWrapper((CFachGruppe*)p, DatenArt));

		private unsafe List<T> Named<T>(CElementDaten* pDaten, Func<IntPtr, T> wrap) where T : class
		{
			T element = NativeElementList.GetByName(pDaten, NetUtils.ConvertCStringToManaged(&NativeObject->m_strFach), p => true, wrap);
			return element == null ? new List<T>() : new List<T> { element };
		}

		/// <summary>
		/// Level list built from the range text at offsets 8 and 12. An empty start text gives an
		/// empty list.
		/// </summary>
		public virtual unsafe IEnumerable<int> Levels
		{
			get
			{
				List<int> list = new List<int>();
				if (Module1.avfb((ATL.CStringW*)((nint)NativeObject + 8)))
				{
					return list;
				}
				string text = NetUtils.ConvertCStringToManaged((ATL.CStringW*)((nint)NativeObject + 8));
				string text2 = NetUtils.ConvertCStringToManaged((ATL.CStringW*)((nint)NativeObject + 12));
				// Non-numeric text stops the loop and returns the levels gathered so far; a parse
				// failure before the loop gives an empty list. From 5 to 7 gives 5, 6, 7. If the
				// start is greater than the end, the list is empty.
				try
				{
					int num = int.Parse(text);
					int num2 = int.Parse(text2);
					int num3 = num;
					while (num3 <= num2)
					{
						list.Add(num3);
						num3++;
					}
				}
				catch (Exception)
				{
				}
				return list;
			}
		}

		public virtual bool Valid => IsValid();

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Equals(object @object)
		{
			// Equality and hash both use Id, so they stay consistent with each other.
			if (@object is ITTTeacherQualification ttTeacherQualification && ttTeacherQualification.Id == Id)
			{
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			return Id;
		}
	}
}
