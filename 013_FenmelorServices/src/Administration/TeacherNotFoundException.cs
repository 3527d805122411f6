/*
 * Thrown when a timetabling teacher name has no matching teacher; the exception stores only that
 * name.
 */
using System;

namespace Fenmelor.Services.Administration {
	public sealed class TeacherNotFoundException : Exception {

		public TeacherNotFoundException(string teacherName) {
			TeacherName = teacherName;
		}

		public string TeacherName { get; private set; }
	}
}
