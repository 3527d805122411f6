/*
 * Exception that holds only a student group name and leaves the base message at its default.
 */
using System;

namespace Fenmelor.Services.Administration {
	public sealed class StudentGroupNotFoundException : Exception {

		public StudentGroupNotFoundException(string studentGroupName) {
			StudentGroupName = studentGroupName;
		}

		public string StudentGroupName { get; private set; }
	}
}
