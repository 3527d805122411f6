/*
 * Signals that a lesson would repeat an existing lesson's identity; Lesson holds that existing
 * lesson.
 */
using System;
using Fenmelor.Model.Administration;

namespace Fenmelor.Services.Administration {
	public sealed class LessonIdentityException : Exception {
		public LessonIdentityException(string msg) : base(msg) {

		}

		public Lesson Lesson { get; set; }
	}
}
