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
	public partial class TTTeacherQualificationWrapper : NativeObjectWrapper3, ITTTeacherQualification
	{
		private unsafe CElementDaten* m_pFaDatUser;

		private unsafe CElementDaten* m_pFachGruppeDatUser;

		/// <summary>
		/// Level list built from the range text at offsets 8 and 12. An empty start text gives an
		/// empty list.
		/// </summary>
		public virtual unsafe IEnumerable<int> Levels
		{
			get
			{
				List<int> list = new List<int>();
				if (Module1.avfb((ATL.gd*)((nint)NativeObject + 8)))
				{
					return list;
				}
				string text = NetUtils.ConvertCStringToManaged((ATL.ScalarBox*)((nint)NativeObject + 8));
				string text2 = NetUtils.ConvertCStringToManaged((ATL.ScalarBox*)((nint)NativeObject + 12));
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
