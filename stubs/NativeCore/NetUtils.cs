// Stand-in for NetUtils, the native core's conversions between its data and .NET values (part of the
// program's native C++ half, not in the repository).
using System;
using System.Text;
using ATL;
using Fenmelor.NativeCore;

namespace Fenmelor.Util
{
	internal static unsafe partial class NetUtils
	{
		public static string ConvertCStringToManaged(CStringW* text)
		{
			return text->m_pszData == 0 ? "" : new string((char*)text->m_pszData);
		}

		public static string ConvertCStringToManaged(CStringA* text)
		{
			return text->m_pszData == 0 ? "" : new string((sbyte*)text->m_pszData);
		}

		public static void ConvertManagedToCString(CStringW* text, string value)
		{
			NativeHeap.Free((void*)text->m_pszData);
			text->m_pszData = NativeHeap.AllocString(value ?? "");
		}

		public static void ConvertManagedToCString(CStringA* text, string value)
		{
			// Encoding.Default is always UTF-8 on .NET Core and later. ATL's CStringA holds text
			// in the system's ANSI code page, so non-ASCII text is stored as different bytes here
			// than in a native CStringA.
			byte[] bytes = Encoding.Default.GetBytes(value ?? "");
			NativeHeap.Free((void*)text->m_pszData);
			byte* data = (byte*)NativeHeap.Alloc((uint)bytes.Length + 1);
			for (int i = 0; i < bytes.Length; i++)
			{
				data[i] = bytes[i];
			}
			text->m_pszData = (int)data;
		}

		/// <summary>A Windows COLORREF (0x00bbggrr) as a colour, and back.</summary>
		public static System.Drawing.Color ConvertColor(uint colorRef)
		{
			return System.Drawing.Color.FromArgb((int)(colorRef & 0xFF), (int)((colorRef >> 8) & 0xFF), (int)((colorRef >> 16) & 0xFF));
		}

		public static uint ConvertColor(System.Drawing.Color color)
		{
			return (uint)(color.R | color.G << 8 | color.B << 16);
		}

		public static NodaTime.LocalDate ConvertBinDatum(CBinDatum date)
		{
			return new NodaTime.LocalDate(date.m_nJahr, date.m_nMonat, date.m_nTag);
		}

		/// <summary>A date kept as one number, yyyymmdd.</summary>
		public static NodaTime.LocalDate ConvertBinDatIntToLocalDate(int date)
		{
			return new NodaTime.LocalDate(date / 10000, date / 100 % 100, date % 100);
		}

		public static Fenmelor.Model.Administration.DateScheme ConvertDatumsBereich(CDatumsBereich* range)
		{
			var scheme = new Fenmelor.Model.Administration.DateScheme();
			scheme.Add(new Fenmelor.FrameworkExtensions.Time.DateRange(ConvertBinDatum(range->m_von), ConvertBinDatum(range->m_bis)));
			return scheme;
		}

		/// <summary>Dates with times of day (hhmm).</summary>
		public static Fenmelor.FrameworkExtensions.Time.DateTimeRange ConvertDateTimeRange(CBinDatum from, int timeFrom, CBinDatum to, int timeTo)
		{
			return new Fenmelor.FrameworkExtensions.Time.DateTimeRange(ConvertBinDatum(from).At(new NodaTime.LocalTime(timeFrom / 100, timeFrom % 100)), ConvertBinDatum(to).At(new NodaTime.LocalTime(timeTo / 100, timeTo % 100)));
		}

		public static void Assert(bool condition, string message)
		{
			System.Diagnostics.Debug.Assert(condition, message);
		}

		public static void Fail(string message)
		{
			System.Diagnostics.Debug.Fail(message);
		}
	}
}
