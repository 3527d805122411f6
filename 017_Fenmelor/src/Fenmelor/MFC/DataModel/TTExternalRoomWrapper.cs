/*
 * Wraps a native element as an ITTExternalRoom whose identity is its name. Equals accepts any
 * ITTExternalRoom with an equal Name, and GetHashCode hashes that Name, so rooms that compare
 * equal always share a hash. Validity comes from the base class's IsValid.
 */
using System;
using System.Runtime.CompilerServices;
using Serilog;
using Fenmelor.Util;
using Fenmelor.Lingua;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;

using Fenmelor.MFC.Services;

namespace Fenmelor.MFC.DataModel
{
	public class TTExternalRoomWrapper : NativeElement, ITTExternalRoom
	{

		public unsafe TTExternalRoomWrapper(NativeElementStruct* pRoom, int DatenArt)
			: base(pRoom, DatenArt)
		{
		}

		public virtual bool Valid
		{
			get { return IsValid(); }
		}

		public override bool Equals(object obj)
		{
			ITTExternalRoom tTExternalRoom = obj as ITTExternalRoom;
			if (tTExternalRoom != null && tTExternalRoom.Name.Equals(Name))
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
