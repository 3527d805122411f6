/*
 * Thrown when no subject matches a timetabling lesson's subject name; the exception stores that
 * name.
 */
using System;

namespace Fenmelor.Services.Administration {
	public sealed class SubjectNotFoundException : Exception {

		public SubjectNotFoundException(string subjectName) {
			SubjectName = subjectName;
		}

		public string SubjectName { get; private set; }
	}
}
