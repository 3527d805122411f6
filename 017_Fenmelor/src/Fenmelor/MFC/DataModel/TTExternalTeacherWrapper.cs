/*
 * Wraps a native element as an ITTExternalTeacher identified by name. Equals matches any
 * ITTExternalTeacher with an equal Name, and GetHashCode hashes the same Name, so equal teachers
 * hash alike.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Serilog;
using Fenmelor.Util;
using Fenmelor.Lingua;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;

using Fenmelor.MFC.Services;

namespace Fenmelor.MFC.DataModel
{
	public class TTExternalTeacherWrapper : NativeElement, ITTExternalTeacher
	{

		public unsafe TTExternalTeacherWrapper(NativeElementStruct* pTeacher, int DatenArt)
			: base(pTeacher, DatenArt)
		{
		}

		/// <summary>
		/// Returns null rather than an empty sequence, so callers must check before enumerating.
		/// </summary>
		public virtual IEnumerable<ITTDepartment> Departments
		{
			get { return null; }
		}

		public virtual bool Valid
		{
			get { return IsValid(); }
		}

		public override bool Equals(object obj)
		{
			ITTExternalTeacher tTExternalTeacher = obj as ITTExternalTeacher;
			if (tTExternalTeacher != null && tTExternalTeacher.Name.Equals(Name))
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
