/*
 * Signals a timetabling class name with no matching administration class, and stores only that
 * name.
 */
using System;

namespace Fenmelor.Services.Administration {
	public sealed class ClassNotFoundException : Exception {

		public ClassNotFoundException(string className) {
			ClassName = className;
		}

		public string ClassName { get; private set; }
	}
}
