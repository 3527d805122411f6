/*
 * Event argument types for a lesson created in the matrix, a coupling line created or edited, and
 * coupling lines deleted.
 */
using System;
using System.Collections.Generic;
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
	public class LessonCreatedEventArgs : EventArgs
	{
		public IClass[] Classes
		{
			get;
			set;
		}

		public ITeacher[] Teachers
		{
			get;
			set;
		}

		public ISubject Subject
		{
			get;
			set;
		}

		public int Stunden
		{
			get;
			set;
		}

		public LessonType Type
		{
			get;
			set;
		}

		/// <summary>
		/// New lessons are weekly unless the sender sets Type.
		/// </summary>
		public LessonCreatedEventArgs()
		{
			this.Type = LessonType.Weekly;
		}
	}

	public class CouplingLineCreatedEventArgs : EventArgs
	{
		public IClass[] Classes
		{
			get;
			set;
		}

		public ITeacher Teacher
		{
			get;
			set;
		}

		public ISubject Subject
		{
			get;
			set;
		}

		public double Wochenstunden
		{
			get;
			set;
		}

		public ISchedulingUnit Lesson
		{
			get;
			set;
		}

		public CouplingGridInfo.ColumnEnum Info
		{
			get;
			set;
		}

		public string NewValue
		{
			get;
			set;
		}

		public CouplingLineCreatedEventArgs(ISchedulingUnit lesson)
		{
			Lesson = lesson;
		}
	}

	public class CouplingLineDeletedEventArgs : EventArgs
	{
		public IEnumerable<ILessonTT> DeletedCouplings
		{
			get;
			set;
		}

		/// <summary>
		/// Enumerates couplings once into a new list, so handlers do not see later changes to the
		/// source sequence.
		/// </summary>
		public CouplingLineDeletedEventArgs(IEnumerable<ILessonTT> couplings)
		{
			List<ILessonTT> deletedCouplings = new List<ILessonTT>();
			foreach (ILessonTT lesson in couplings)
			{
				deletedCouplings.Add(lesson);
			}
			this.DeletedCouplings = deletedCouplings;
		}
	}
}
