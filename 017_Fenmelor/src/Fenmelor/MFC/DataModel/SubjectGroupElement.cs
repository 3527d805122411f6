/*
 * Exposes a native subject group as an IElement by reading and writing fields at fixed byte
 * offsets of the native object. Bit 0 of the flag byte at offset 104 says whether custom colours
 * are set. The colour setters keep fore and back colour as a pair: when one is set, the other is
 * filled from Module1.pBildsirm (offset 292 for fore, 296 for back). The flag is cleared again
 * once both equal those values.
 */
using System;
using System.Drawing;
using Fenmelor.FrameworkExtensions;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel 
{
    public unsafe class SubjectGroupElement : SubjectGroupNativeWrapper, Model.Administration.IElement
	{
		public virtual int Id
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

		[System.Runtime.Serialization.DataMember]
		public virtual string Name => NetUtils.ConvertCStringToManaged((ATL.CStringW*)((byte*)NativeObject + 4));

		public virtual string LongName => NetUtils.ConvertCStringToManaged((ATL.CStringW*)((byte*)NativeObject + 8));

		public virtual Color? BackColor
		{
			get  
			{ 
				// Both colour getters return null while bit 0 is clear, whatever the stored colour
				// values are.
				if ((*((byte*)NativeObject + 104) & 0x01) != 0x00) 
				{
					return NetUtils.ConvertColor((uint)*(int*)((byte*)NativeObject + 140));
				}
				else
				{
					return null;
				}
			}	 
			set
			{ 
				if (value != null)
				{
					*(int*)((byte*)NativeObject + 140) = (int)NetUtils.ConvertColor(value.Value);
					
					// When the flag was clear, setting a back colour also sets it and resets the
					// fore colour to the pBildsirm value, so an old fore colour does not reappear.
					if ((*((byte*)NativeObject + 104) & 0x01) == 0x00)
					{
						*((byte*)NativeObject + 104) |= 0x01;
						*(int*)((byte*)NativeObject + 136) = *(int*)((byte*)Module1.pBildsirm + 292);
					}
				}
				else
				{
					*(int*)((byte*)NativeObject + 140) = *(int*)((byte*)Module1.pBildsirm + 296);
					
					// The flag is dropped only when the fore colour also equals its default.
					// Example: with the flag clear, BackColor = red sets back to red and fore to
					// the 292 value, then BackColor = null restores back to the 296 value and
					// clears the flag, so both getters return null.
					if (*(int*)((byte*)NativeObject + 136) == *(int*)((byte*)Module1.pBildsirm + 292))
					{
						*((byte*)NativeObject + 104) &= 0xFE;
					}
				}
			}
		}

		public virtual Color? ForeColor
		{
			get  
			{ 
				if ((*((byte*)NativeObject + 104) & 0x01) != 0x00) 
				{
					return NetUtils.ConvertColor((uint)*(int*)((byte*)NativeObject + 136));
				}
				else
				{
					return null;
				}
			}
			set
			{ 
				if (value != null)
				{
					*(int*)((byte*)NativeObject + 136) = (int)NetUtils.ConvertColor(value.Value);
					
					// Mirror of the BackColor setter: the first colour set fills the back colour
					// from offset 296 of pBildsirm.
					if ((*((byte*)NativeObject + 104) & 0x01) == 0x00)
					{
						*((byte*)NativeObject + 104) |= 0x01;
						*(int*)((byte*)NativeObject + 140) = *(int*)((byte*)Module1.pBildsirm + 296);
					}
				}
				else
				{
					*(int*)((byte*)NativeObject + 136) = *(int*)((byte*)Module1.pBildsirm + 292);
					
					if (*(int*)((byte*)NativeObject + 140) == *(int*)((byte*)Module1.pBildsirm + 296))
					{
						*((byte*)NativeObject + 104) &= 0xFE;
					}
				}
			}
		}

		public virtual int SortKey
		{
			get  
			{ 
				// The element kind is the char at offset 144. Its element data for DatenArt 0, not
				// this wrapper's DatenArt, provides the format at offset 4 from which wrz computes
				// the key.
				var elementDaten = Module1.GetElementDaten((char)(*(sbyte*)((byte*)NativeObject + 144)), 0);
				
				return Module1.wrz((NativeFormat*)((byte*)elementDaten + 4), (CElement*)NativeObject);
			}
		}

		/// <summary>
		/// Printable is true when bit 3 of the flag byte is clear; Marked reads bit 4.
		/// </summary>
		public virtual bool Printable => ((~*((byte*)NativeObject + 104)) & 0x08) != 0x00;

		public virtual bool Marked => (*((byte*)NativeObject + 104) & 0x10) >> 4 != 0x00;
		public override string ToString() => String.Format("{0} ({1})", Name, LongName);
		
		/// <summary>
		/// AutoDelete is passed as 0, so disposing this wrapper never deletes the native subject
		/// group.
		/// </summary>
		public SubjectGroupElement(CFachGruppe* pElement, int DatenArt) : base(pElement, 0, DatenArt) { }

		private int m_hashCode = -1;
	}
}
