/*
 * Exposes a native exam record as an ITTExam by reading from the pointer held in
 * NativeKlausurWrapper. Date and Id come from native helper calls, and From and To are raw ints
 * read from the record. Name and Text read the same native string. Equality goes by that name.
 */
using System;
using NodaTime;
using System.Runtime.CompilerServices;
using Fenmelor.FrameworkExtensions;
using Fenmelor.Lingua;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Util;
using Fenmelor.MFC.Services;
using Serilog;
using static Module1;

namespace Fenmelor.MFC.DataModel
{
	public class TTExamWrapper : NativeKlausurWrapper, ITTExam
	{
		/// <summary>
		/// Auto-delete is 0, so this wrapper never frees the native exam.
		/// </summary>
		public unsafe TTExamWrapper(global::CKlausur* pKlausur, int DatenArt)
			: base(pKlausur, 0, DatenArt)
		{
		}

		public virtual unsafe string Name
		{
			get { return NetUtils.ConvertCStringToManaged((ATL.CStringW*)((byte*)NativeObject + 104)); }
		}

		public virtual unsafe string Text
		{
			get { return NetUtils.ConvertCStringToManaged((ATL.CStringW*)((byte*)NativeObject + 104)); }
		}

		public virtual unsafe LocalDate Date
		{
			get { return NetUtils.ConvertBinDatIntToLocalDate(avih((global::CKlausur*)NativeObject)); }
		}

		public virtual unsafe int From
		{
			get { return *(int*)((byte*)NativeObject + 16); }
		}

		public virtual unsafe int To
		{
			get { return *(int*)((byte*)NativeObject + 20); }
		}

		public virtual unsafe int Id
		{
			get { return avig((global::CKlausur*)NativeObject); }
		}

		public virtual bool Valid
		{
			get { return IsValid(); }
		}

		/// <summary>
		/// Matches any ITTExam whose Name equals this one by ordinal string comparison. GetHashCode
		/// is not overridden, so the address-based hash of the base class still applies.
		/// </summary>
		public override bool Equals(object obj)
		{
			ITTExam tTExam = obj as ITTExam;
			if (tTExam != null && tTExam.Name.Equals(Name))
			{
				return true;
			}
			return false;
		}
	}
}
