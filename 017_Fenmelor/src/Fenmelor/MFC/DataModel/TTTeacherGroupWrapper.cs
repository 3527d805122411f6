/*
 * Presents a native teacher group as an ITTTeacherGroup and lists its members as teacher wrappers.
 * Equality and hashing use the short Name, so two groups with the same Name are equal even at
 * different native addresses.
 */
using System.Collections.Generic;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Util;
using System;
using System.Runtime.InteropServices;

namespace Fenmelor.MFC.DataModel
{
	public unsafe class TTTeacherGroupWrapper : TeacherGroupElement, ITTTeacherGroup
	{
		public unsafe TTTeacherGroupWrapper(CLehrerGruppe* pTeacherGroup, int DatenArt)
			: base(pTeacherGroup, DatenArt)
		{
		}

		/// <summary>
		/// Each member wrapper is built with this group's DatenArt, so members stay bound to the
		/// same data source.
		/// </summary>
		public virtual unsafe IEnumerable<ITTTeacher> Teachers => NativeElementList.Wrap(&NativeObject->m_arElemente, 'L', p => (ITTTeacher)new TTTeacherWrapper((NativeTeacher*)p, DatenArt));

		public virtual bool Valid => IsValid();

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Equals(object obj)
		{
			if (obj is ITTTeacherGroup ttTeacherGroupWrapper && ((IElement)ttTeacherGroupWrapper).Name.Equals(Name))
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
