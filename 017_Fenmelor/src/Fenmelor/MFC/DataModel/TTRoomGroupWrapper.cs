/*
 * Extends RoomGroupElement as an ITTRoomGroup. Rooms wraps the native group's element array as
 * room wrappers that carry this group's DatenArt. Equality and hashing go by Name, so wrappers
 * over different native groups with the same name are equal.
 */
using System.Collections.Generic;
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
	public class TTRoomGroupWrapper : RoomGroupElement, ITTRoomGroup
	{

		public unsafe TTRoomGroupWrapper(global::CRaumGruppe* pRoomGroup, int DatenArt)
			: base(pRoomGroup, DatenArt)
		{
		}

		/// <summary>
		/// The elements are wrapped under kind 'R', and each one is cast to CRaum and given this
		/// group's DatenArt.
		/// </summary>
		public virtual unsafe IEnumerable<ITTRoom> Rooms => NativeElementList.Wrap(&NativeObject->m_arElemente, 'R', p => (ITTRoom)new TTRoomWrapper((CRaum*)p, DatenArt));

		public virtual bool Valid
		{
			get { return IsValid(); }
		}

		public override bool Equals(object obj)
		{
			ITTRoomGroup tTRoomGroup = obj as ITTRoomGroup;
			if (tTRoomGroup != null && tTRoomGroup.Name.Equals(Name))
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
