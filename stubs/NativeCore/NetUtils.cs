// Stand-in for NetUtils, the native core's conversions between its data and .NET values (part of the
// program's native C++ half, not in the repository).
using System;
using System.Text;
using ATL;
using Fenmelor.NativeCore;

namespace Fenmelor.Util
{
	internal static unsafe class NetUtils
	{
		public static string ConvertCStringToManaged(ScalarBox* text)
		{
			return text->m_pszData == 0 ? "" : new string((char*)text->m_pszData);
		}

		public static string ConvertCStringToManaged(CStringA* text)
		{
			return text->m_pszData == 0 ? "" : new string((sbyte*)text->m_pszData);
		}

		public static void ConvertManagedToCString(ScalarBox* text, string value)
		{
			if (text->m_pszData != 0)
			{
				NativeHeap.Free((void*)text->m_pszData, (uint)(ConvertCStringToManaged(text).Length + 1) * 2);
			}
			text->m_pszData = NativeHeap.AllocString(value ?? "");
		}

		public static void ConvertManagedToCString(CStringA* text, string value)
		{
			byte[] bytes = Encoding.Default.GetBytes(value ?? "");
			if (text->m_pszData != 0)
			{
				NativeHeap.Free((void*)text->m_pszData, (uint)Encoding.Default.GetByteCount(ConvertCStringToManaged(text)) + 1);
			}
			byte* data = (byte*)NativeHeap.Alloc((uint)bytes.Length + 1);
			for (int i = 0; i < bytes.Length; i++)
			{
				data[i] = bytes[i];
			}
			text->m_pszData = (int)data;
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
