/*
 * Bundles references to six timetable services behind an Active switch: each getter throws
 * DataModelError while Active is false, and setters store values regardless. CompareHorizon is a
 * lazily created shared instance that starts inactive with every service null, so callers must
 * assign services and set Active before reading them.
 */
using Fenmelor.Model;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.Services.Timetabling
{
	public sealed class TTDifferentDataSource
	{
		/// <summary>
		/// Defaults to false and gates every service getter through ThrowIfInactive.
		/// </summary>
		public bool Active { get; set; }

		private ITTTeacherService _teacherService;
		private ITTClassService _classService;
		private ITTRoomService _roomService;
		private ITTSubjectService _subjectService;
		private ITTLessonService _lessonService;
		private ITTAccountingService _accountingService;

		private static TTDifferentDataSource _compareHorizon;
		
		public ITTTeacherService TeacherService
		{
			get
			{
				ThrowIfInactive();
				return _teacherService;
			}
			set { _teacherService = value; }
		}

		public ITTClassService ClassService
		{
			get
			{
				ThrowIfInactive();
				return _classService;
			}
			set { _classService = value; }
		}

		public ITTRoomService RoomService
		{
			get
			{
				ThrowIfInactive();
				return _roomService;
			}
			set { _roomService = value; }
		}

		public ITTSubjectService SubjectService
		{
			get
			{
				ThrowIfInactive();
				return _subjectService;
			}
			set { _subjectService = value; }
		}

		public ITTLessonService LessonService
		{
			get
			{
				ThrowIfInactive();
				return _lessonService;
			}
			set { _lessonService = value; }
		}

		public ITTAccountingService AccountingService
		{
			get
			{
				ThrowIfInactive();
				return _accountingService;
			}
			set { _accountingService = value; }
		}

		/// <summary>
		/// The instance is created on first access, and later calls return the same object, so
		/// services set through it are shared by all callers.
		/// </summary>
		public static TTDifferentDataSource CompareHorizon
		{
			get
			{
				if (_compareHorizon == null)
				{
					_compareHorizon = new TTDifferentDataSource();
				}
				return _compareHorizon;
			}
		}

		private void ThrowIfInactive()
		{
			if(!Active)
				throw new DataModelError("The data source is not active.");
		}
	}
}
