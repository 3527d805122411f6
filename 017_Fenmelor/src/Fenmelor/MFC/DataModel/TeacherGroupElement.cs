/*
 * Gives managed read and write access to a native teacher group's id, names, colours and flags
 * through fixed offsets of NativeObject. Both colour setters share flag bit 1 at offset 104.
 * Setting either colour turns the bit on and fills the other colour from the display defaults in
 * pBildsirm. Clearing one colour resets it to its default and drops the bit only when the other
 * colour also holds its default.
 */
using System.Drawing;
using System.Runtime.Serialization;
using Fenmelor.Model.Administration;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
	public class TeacherGroupElement : TeacherGroupNativeBase, IElement
	{
		private int m_hashCode = -1;

		public unsafe TeacherGroupElement(CLehrerGruppe* pElement, int DatenArt)
			: base(pElement, 0, DatenArt)
		{
		}

		public virtual unsafe int Id
		{
			get => *(int*)((nint)NativeObject + 128);
			set => *(int*)((nint)NativeObject + 128) = value;
		}

		[DataMember]
		public virtual unsafe string Name => NetUtils.ConvertCStringToManaged((ATL.CStringW*)((nint)NativeObject + 4));

		public virtual unsafe string LongName => NetUtils.ConvertCStringToManaged((ATL.CStringW*)((nint)NativeObject + 8));

		public virtual unsafe Color? BackColor
		{
			get
			{
				// Both colour getters return null unless bit 1 of offset 104 is set, so the two
				// colours are either both present or both absent.
				if ((*(byte*)((nint)NativeObject + 104) & 1) != 0)
				{
					return NetUtils.ConvertColor((uint)*(int*)((nint)NativeObject + 140));
				}
				return null;
			}
			set
			{
				if (value.HasValue)
				{
					*(int*)((nint)NativeObject + 140) = (int)NetUtils.ConvertColor(value.Value);
					if ((*(byte*)((nint)NativeObject + 104) & 1) == 0)
					{
						*(byte*)((nint)NativeObject + 104) |= 1;
						*(int*)((nint)NativeObject + 136) = *(int*)((nint)Module1.pBildsirm + 292);
					}
				}
				else
				{
					*(int*)((nint)NativeObject + 140) = *(int*)((nint)Module1.pBildsirm + 296);
					// For example, clearing BackColor while ForeColor still equals the pBildsirm
					// default at offset 292 clears the bit, and both getters then return null. If
					// ForeColor was customised, the bit stays set and BackColor reads back as the
					// default at offset 296.
					if (*(int*)((nint)NativeObject + 136) == *(int*)((nint)Module1.pBildsirm + 292))
					{
						*(byte*)((nint)NativeObject + 104) &= 254;
					}
				}
			}
		}

		public virtual unsafe Color? ForeColor
		{
			get
			{
				if ((*(byte*)((nint)NativeObject + 104) & 1) != 0)
				{
					return NetUtils.ConvertColor((uint)*(int*)((nint)NativeObject + 136));
				}
				return null;
			}
			set
			{
				if (value.HasValue)
				{
					*(int*)((nint)NativeObject + 136) = (int)NetUtils.ConvertColor(value.Value);
					if ((*(byte*)((nint)NativeObject + 104) & 1) == 0)
					{
						*(byte*)((nint)NativeObject + 104) |= 1;
						*(int*)((nint)NativeObject + 140) = *(int*)((nint)Module1.pBildsirm + 296);
					}
				}
				else
				{
					*(int*)((nint)NativeObject + 136) = *(int*)((nint)Module1.pBildsirm + 292);
					if (*(int*)((nint)NativeObject + 140) == *(int*)((nint)Module1.pBildsirm + 296))
					{
						*(byte*)((nint)NativeObject + 104) &= 254;
					}
				}
			}
		}

		public virtual unsafe int SortKey
		{
			get
			{
				char elementType = (char)*(sbyte*)((nint)NativeObject + 144);
				// The format used for the sort key belongs to the element data for this element's
				// own type char, so groups sort by their type's format.
				NativeFormat* format = (NativeFormat*)((nint)Module1.GetElementDaten(elementType, 0) + 4);
				return Module1.wrz(format, (CElement*)NativeObject);
			}
		}

		public virtual unsafe bool Printable => (*(byte*)((nint)NativeObject + 104) & 8) == 0;

		public virtual unsafe bool Marked => (*(byte*)((nint)NativeObject + 104) & 16) != 0;

		public override string ToString()
		{
			return string.Format("{0} ({1})", Name, LongName);
		}
	}
}
