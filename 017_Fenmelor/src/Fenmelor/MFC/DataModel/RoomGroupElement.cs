/*
 * Reads and writes a native room-group record through fixed byte offsets from the pointer held by
 * NativeRoomGroupWrapper. Name and LongName convert native wide strings on each read, and Id reads
 * and writes its int directly. BackColor and ForeColor share flag bit 0 of the byte at offset 104.
 * Setting either colour sets that bit, and if the bit was clear it also fills the other colour
 * from its default in pBildsirm. Clearing a colour restores its default, and clears the bit only
 * when the other colour also holds its default. Printable and Marked read other bits of the same
 * byte.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Serilog;
using Fenmelor.Util;
using Fenmelor.Lingua;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.MFC.Services;
using static Module1;

namespace Fenmelor.MFC.DataModel
{
	public class RoomGroupElement : NativeRoomGroupWrapper, IElement
	{
		private int m_hashCode = -1;

		/// <summary>
		/// Passes 0 as the auto-delete flag, so neither Dispose nor the finalizer frees the native
		/// group.
		/// </summary>
		public unsafe RoomGroupElement(global::CRaumGruppe* pElement, int DatenArt)
			: base(pElement, 0, DatenArt)
		{
		}

		public virtual unsafe int Id
		{
			get { return *(int*)((byte*)NativeObject + 128); }
			set  { *(int*)((byte*)NativeObject + 128) = value; }
		}

		[DataMember]
		public virtual unsafe string Name
		{
			get { return NetUtils.ConvertCStringToManaged((ATL.CStringW*)((byte*)NativeObject + 4)); }
		}

		public virtual unsafe string LongName
		{
			get { return NetUtils.ConvertCStringToManaged((ATL.CStringW*)((byte*)NativeObject + 8)); }
		}

		public virtual unsafe Color? BackColor
		{
			get
			{
				// While the flag bit is clear the getter returns null, whatever value the colour
				// field holds.
				if ((*(byte*)((byte*)NativeObject + 104) & 1) != 0)
				{
					return NetUtils.ConvertColor((uint)(*(int*)((byte*)NativeObject + 140)));
				}
				return null;
			}
			set
			{
				if (value.HasValue)
				{
					*(int*)((byte*)NativeObject + 140) = (int)NetUtils.ConvertColor(value.Value);
					// The fore colour is reset to its default only when the flag was clear, so a
					// fore colour set earlier survives a later change to the back colour.
					if ((*(byte*)((byte*)NativeObject + 104) & 1) == 0)
					{
						byte* intPtr = (byte*)NativeObject + 104;
						*(sbyte*)intPtr = (sbyte)(*(byte*)intPtr | 1);
						*(int*)((byte*)NativeObject + 136) = *(int*)((byte*)pBildsirm + 292);
					}
				}
				else
				{
					*(int*)((byte*)NativeObject + 140) = *(int*)((byte*)pBildsirm + 296);
					// If a custom fore colour is still set, the flag stays on, so ForeColor keeps
					// returning it after the back colour is cleared.
					if (*(int*)((byte*)NativeObject + 136) == *(int*)((byte*)pBildsirm + 292))
					{
						byte* intPtr2 = (byte*)NativeObject + 104;
						*(sbyte*)intPtr2 = (sbyte)(*(byte*)intPtr2 & 254);
					}
				}
			}
		}

		public virtual unsafe Color? ForeColor
		{
			get
			{
				if ((*(byte*)((byte*)NativeObject + 104) & 1) != 0)
				{
					return NetUtils.ConvertColor((uint)(*(int*)((byte*)NativeObject + 136)));
				}
				return null;
			}
			set
			{
				if (value.HasValue)
				{
					*(int*)((byte*)NativeObject + 136) = (int)NetUtils.ConvertColor(value.Value);
					if ((*(byte*)((byte*)NativeObject + 104) & 1) == 0)
					{
						byte* intPtr = (byte*)NativeObject + 104;
						*(sbyte*)intPtr = (sbyte)(*(byte*)intPtr | 1);
						*(int*)((byte*)NativeObject + 140) = *(int*)((byte*)pBildsirm + 296);
					}
				}
				else
				{
					*(int*)((byte*)NativeObject + 136) = *(int*)((byte*)pBildsirm + 292);
					if (*(int*)((byte*)NativeObject + 140) == *(int*)((byte*)pBildsirm + 296))
					{
						byte* intPtr2 = (byte*)NativeObject + 104;
						*(sbyte*)intPtr2 = (sbyte)(*(byte*)intPtr2 & 254);
					}
				}
			}
		}

		public virtual unsafe int SortKey
		{
			get
			{
				// Computed on every read and never cached: a character read from offset 144
				// selects the element data passed to GetElementDaten, and wrz works on that data
				// together with this element.
				return wrz((NativeFormat*)((byte*)GetElementDaten((char)*(sbyte*)((byte*)NativeObject + 144), 0) + 4), (CElement*)NativeObject);
			}
		}

		public virtual unsafe bool Printable
		{
			get
			{
				// True when bit 3 of the flag byte is clear: a byte of 0x08 gives false and 0x00
				// gives true.
				return ((byte)(byte)(~(*(byte*)((byte*)NativeObject + 104) >> 3)) & 1u) != 0;
			}
		}

		public virtual unsafe bool Marked
		{
			get
			{
				// Tests bit 4 of the flag byte: 0x10 gives true and 0x08 gives false.
				return (byte)((*(byte*)((byte*)NativeObject + 104) & 16) >> 4) != 0;
			}
		}

		public override string ToString()
		{
			// Produces text such as "R1 (Lab)" when Name is "R1" and LongName is "Lab".
			return $"{Name} ({LongName})";
		}

	}
}
