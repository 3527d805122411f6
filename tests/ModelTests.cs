using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Model.Timetabling.Json;
using NodaTime;
using Xunit;
using Period = Fenmelor.Model.Administration.Period;

namespace Fenmelor.Tests
{
	/// <summary>A master-data element for tests; its identity is its name.</summary>
	public sealed class Element : IClass, ISubject, ITeacher, IRoom
	{
		public Element(string name) { Name = name; }
		public string Name { get; }
		public string LongName => Name;
		public System.Drawing.Color? BackColor => null;
		public System.Drawing.Color? ForeColor => null;
		public int SortKey => 0;
		public bool Printable => true;
		public bool Marked => false;
		public bool Valid => true;
		public bool WebUntisExclude { get; set; }
		/// <summary>
		/// Equality by name against any IElement, so tests can build a fresh Element for each use.
		/// The hash follows the name.
		/// </summary>
		public override bool Equals(object obj) => obj is IElement other && other.Name == Name;
		public override int GetHashCode() => Name.GetHashCode();
		public override string ToString() => Name;
	}

	public class ModelTests
	{
		/// <summary>
		/// Dates in January 2026.
		/// </summary>
		internal static DateRange Days(int startDay, int endDay) => new DateRange(new LocalDate(2026, 1, startDay), new LocalDate(2026, 1, endDay));

		internal static Element E(string name) => new Element(name);

		private sealed class Change : IPeriodChange
		{
			public int Id => 1;
			public IEnumerable<ClassSubstitution> ClassSubstitutions { get; set; }
			public TeacherSubstitution TeacherSubstitution { get; set; }
			public PeriodReschedule Reschedule { get; set; }
			public Period ChangedPeriod => null;
			public bool Valid => true;
		}

		[Fact]
		public void LessonStoreKeepsCopiesFoundByIdAndIdentity()
		{
			var dao = new LessonMemoryDao();
			var created = dao.Create(new Lesson { Subject = E("Ma"), Classes = { E("1a") }, DateRange = Days(1, 31) });
			// Ids start at 1. An id passed to Create is ignored and the next one is assigned.
			Assert.Equal(1, created.Id);
			Assert.Equal(2, dao.Create(new Lesson { Id = 1, Subject = E("De"), DateRange = Days(1, 31) }).Id);
			// The identity hash uses subject and classes. The probe has no date range and still
			// finds lesson 1.
			Assert.Equal(1, dao.GetByIdentityHash(new Lesson { Subject = E("Ma"), Classes = { E("1a") } }.IdentityHash()).Id);

			var copy = dao.GetById(1);
			// GetById hands out a copy, so a change stays unstored until Update.
			copy.Text = "changed";
			Assert.Null(dao.GetById(1).Text);
			dao.Update(copy);
			Assert.Equal("changed", dao.GetById(1).Text);
			dao.Delete(copy);
			Assert.Null(dao.GetById(1));
			Assert.Single(dao.GetAll());
			// Deleting or updating a lesson no longer stored throws.
			Assert.Throws<LessonNotFoundException>(() => dao.Delete(copy));
			Assert.Throws<LessonNotFoundException>(() => dao.Update(copy));
		}

		[Fact]
		public void AssignmentStoreKeepsAssignmentsPerLesson()
		{
			var dao = new LessonTeacherAssignmentMemoryDao();
			var first = new Lesson { Id = 1 };
			var assignment = dao.Create(new LessonTeacherAssignment { Lesson = first, Teacher = E("Al"), DateRange = Days(1, 31), WeeklyPeriods = 2.5m });
			Assert.Equal(1, assignment.Id);
			Assert.Equal(2, dao.Create(new LessonTeacherAssignment { Id = 1, Lesson = new Lesson { Id = 2 }, Teacher = E("Bo"), DateRange = Days(1, 31) }).Id);
			// Assignments are kept per lesson. The second one belongs to lesson 2.
			Assert.Single(dao.GetAssignmentsByLesson(first));
			Assert.Equal(2, dao.GetAll().Count());

			assignment.WeeklyPeriods = 3;
			dao.Update(assignment);
			Assert.Equal(3m, dao.GetAssignmentById(1).WeeklyPeriods);
			dao.Delete(assignment);
			Assert.Empty(dao.GetAssignmentsByLesson(first));
			Assert.Throws<LessonTeacherAssignmentNotFoundException>(() => dao.Delete(assignment));
		}

		[Fact]
		public void ContentComparersOrderByDatesThenNamesAndIgnoreIds()
		{
			var comparer = new LessonContentComparer();
			var x = new Lesson { Id = 1, Subject = E("Ma"), Classes = { E("1a"), E("1b") }, DateRange = Days(1, 31) };
			var y = new Lesson { Id = 2, Subject = E("Ma"), Classes = { E("1b"), E("1a") }, DateRange = Days(1, 31) };
			// Ids and the order of the classes are ignored.
			Assert.True(comparer.Equals(x, y));
			Assert.Equal(comparer.GetHashCode(x), comparer.GetHashCode(y));
			y.Classes = new HashSet<IClass> { E("1a"), E("1c") };
			// Classes compare by name: {1a,1b} before {1a,1c}, since 1b < 1c.
			Assert.True(comparer.Compare(x, y) < 0);
			y.Subject = E("Bio");
			// The subject outweighs the classes: Ma sorts after Bio.
			Assert.True(comparer.Compare(x, y) > 0);
			y.DateRange = Days(2, 31);
			// The date range outweighs the subject: the start on the 1st sorts before the 2nd.
			Assert.True(comparer.Compare(x, y) < 0);

			var assignments = new LessonTeacherAssignmentContentComparer();
			var a = new LessonTeacherAssignment { Teacher = E("Al"), DateRange = Days(1, 31), WeeklyPeriods = 2m };
			var b = new LessonTeacherAssignment { Teacher = E("Al"), DateRange = Days(1, 31), WeeklyPeriods = 2.5m };
			// Same teacher and dates, so 2 < 2.5 periods gives -1.
			Assert.Equal(-1, assignments.Compare(a, b));
		}

		[Fact]
		public void PeriodChangeSubstitutesClassesAndTeacherAndMovesTheTime()
		{
			var moved = new DateTimeRange(new LocalDateTime(2026, 1, 6, 10, 0), new LocalDateTime(2026, 1, 6, 11, 0));
			var period = new Period
			{
				Classes = { E("1a"), E("1b") },
				Teachers = { E("Al") },
				Time = new DateTimeRange(new LocalDateTime(2026, 1, 5, 8, 0), new LocalDateTime(2026, 1, 5, 9, 0))
			};
			var change = new Change
			{
				ClassSubstitutions = new[] { new ClassSubstitution { ReplacedClass = E("1a"), NewClass = E("1c") } },
				TeacherSubstitution = new TeacherSubstitution { ReplacedTeacher = E("Al"), NewTeacher = E("Bo") },
				Reschedule = new PeriodReschedule { NewTime = moved }
			};
			// ApplyTo returns a new period and leaves the original's two classes as they were.
			var changed = change.ApplyTo(period);
			Assert.Equal(new[] { "1b", "1c" }, changed.Classes.Select(c => c.Name).OrderBy(n => n));
			Assert.Equal("Bo", changed.Teachers.Single().Name);
			Assert.Equal(moved.Start, changed.Time.Start);
			Assert.Same(change, changed.Changes.Single());
			Assert.Equal(2, period.Classes.Count);
		}

		[Fact]
		public void DateSchemeMergesSubtractsAndIntersectsDays()
		{
			var scheme = new DateScheme(new[] { Days(1, 10), Days(11, 20), Days(25, 31) });
			// The adjacent ranges 1–10 and 11–20 merge. 25–31 stays separate.
			Assert.Equal("2026-01-01 - 2026-01-20, 2026-01-25 - 2026-01-31", scheme.ToString());
			// 1 January 2026 is a Thursday. The days touch the ISO weeks starting Dec 29, Jan 5,
			// 12, 19 and 26, which gives 5.
			Assert.Equal(5, scheme.GetNumberOfWeeks());

			var holidays = new DateScheme(new[] { Days(5, 6), Days(28, 31) });
			var copy = new DateScheme(scheme);
			copy.Subtract(holidays);
			// The holiday on the 5th–6th splits the first range, and the one on the 28th–31st cuts
			// off the end.
			Assert.Equal("2026-01-01 - 2026-01-04, 2026-01-07 - 2026-01-20, 2026-01-25 - 2026-01-27", copy.ToString());
			// Subtract changes only the copy, so scheme still has its 2 ranges.
			Assert.Equal(2, scheme.Count());

			// Intersecting with 18–26 keeps 18–20 and 25–26, the gap 21–24 drops out.
			Assert.Equal("2026-01-18 - 2026-01-20, 2026-01-25 - 2026-01-26", scheme.GetIntersection(new DateScheme(new[] { Days(18, 26) })).ToString());
			var midWeek = new DateScheme(new[] { Days(21, 24) });
			Assert.False(scheme.IntersectsWith(midWeek));
			// 21–24 January 2026 runs from Wednesday to Saturday.
			Assert.True(midWeek.Contains(IsoDayOfWeek.Saturday));
			Assert.False(midWeek.Contains(IsoDayOfWeek.Monday));
			// Sum merges the adjacent 1–5 and 6–9.
			Assert.Equal("2026-01-01 - 2026-01-09", new[] { new DateScheme(new[] { Days(1, 5) }), new DateScheme(new[] { Days(6, 9) }) }.Sum().ToString());
		}

		[Fact]
		public void RegularTimesCollideOnlyOnADayBothSchemesHold()
		{
			var mondayMorning = new TTRegularTime { DateScheme = new DateScheme(new[] { Days(5, 9) }), WeekTime = new WeekTimeRange(IsoDayOfWeek.Monday, 8, 0, IsoDayOfWeek.Monday, 9, 0) };
			var overlap = new WeekTimeRange(IsoDayOfWeek.Monday, 8, 30, IsoDayOfWeek.Tuesday, 9, 0);
			// The week times overlap on Monday 8:30–9:00, but the second scheme holds only Tuesday
			// the 6th. Days 5–6 include Monday the 5th, so the next call collides.
			Assert.False(mondayMorning.IntersectsWith(new TTRegularTime { DateScheme = new DateScheme(new[] { Days(6, 6) }), WeekTime = overlap }));
			Assert.True(mondayMorning.IntersectsWith(new TTRegularTime { DateScheme = new DateScheme(new[] { Days(5, 6) }), WeekTime = overlap }));
		}

		[Fact]
		public void TimetableLessonMatchesAdminLessonByNamesAndHashesAlike()
		{
			var ttLesson = new TTLesson { Subject = new TTSubject { Name = "Ma" }, Teacher = new TTTeacher { Name = "Al" }, Classes = { new TTClass { Name = "1a" } } };
			var lesson = new Lesson { Subject = E("Ma"), Classes = { E("1a") } };
			// The timetable lesson's teacher takes no part in identity, since the admin lesson has
			// none.
			Assert.True(ttLesson.IdentityEquals(lesson));
			Assert.Equal(ttLesson.IdentityHash(), lesson.IdentityHash());
			lesson.StudentGroup = new StudentGroup { Name = "G" };
			// A student group on one side only breaks identity. Equal group names restore it.
			Assert.False(ttLesson.IdentityEquals(lesson));
			ttLesson.StudentGroup = new TTStudentGroup { Name = "G" };
			Assert.True(ttLesson.IdentityEquals(lesson));
			Assert.Equal(ttLesson.IdentityHash(), lesson.IdentityHash());
			Assert.False(ttLesson.IdentityEquals(new Lesson { Subject = E("De"), StudentGroup = lesson.StudentGroup }));
		}

		[Fact]
		public void SchedulingUnitExportsAsJson()
		{
			var unit = new TTSchedulingUnit { Id = 7, WeeklyPeriods = 2.5m, PeriodDistribution = PeriodDistributionType.WeeklyPeriods, DateRange = Days(1, 31) };
			unit.Lessons.Add(new TTLesson
			{
				Id = 3,
				SchedulingUnit = unit,
				ValidDateRange = Days(1, 31),
				Subject = new TTSubject { Name = "Ma" },
				Classes = { new TTClass { Name = "1a" } },
				LessonDateScheme = new TTLessonDateScheme { Name = "A", DateScheme = new DateScheme(new[] { Days(1, 10) }) }
			});
			var stream = new MemoryStream();
			new DataContractJsonSerializer(typeof(JsonTTSchedulingUnit)).WriteObject(stream, unit.ToJson());
			string json = Encoding.UTF8.GetString(stream.ToArray());
			// 2.5 weekly periods are written as 25, in tenths.
			Assert.Contains("\"weeklyPeriods\":25", json);
			Assert.Contains("\"periodDistribution\":\"WeeklyPeriods\"", json);
			Assert.Contains("\"classes\":[\"1a\"]", json);
			// The date ranges come from the lesson's date scheme (1–10), not from the unit's 1–31.
			Assert.Contains("\"dateRanges\":[{\"end\":\"2026-01-10\",\"start\":\"2026-01-01\"}]", json);
			Assert.Contains("\"suid\":7", json);
			// A lesson with no teacher writes an explicit null.
			Assert.Contains("\"teacher\":null", json);
		}
	}
}
