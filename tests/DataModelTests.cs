/*
 * Tests the data model's extension methods on contexts, teachers and lessons against hand-built
 * objects instead of native wrappers. A single Fake class carries every property those interfaces
 * need, and empty subclasses pick which interface each object implements. Context keeps the
 * resources added to it in insertion order and sets each one's Context back to itself, so
 * extension methods can go from an element to its context. The tests share the MainFrame
 * collection and reset GlobalData's horizon first, because the lookups there depend on shared
 * static state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Fenmelor.DataModel;
using Fenmelor.FrameworkExtensions;
using Fenmelor.FrameworkExtensions.Configuration;
using Xunit;

namespace Fenmelor.Tests
{
	[Collection("MainFrame")] // GlobalData is shared with the start's tests
	public class DataModelTests
	{
		public DataModelTests()
		{
			// xUnit creates a new instance for each test, so this reset runs before every test of
			// the class.
			GlobalData.CurrentHorizon = null; // the start sets the document's horizon; these entities belong to none
		}

		// In the program the native wrappers of 017 implement the 011 interfaces. Here one class holds
		// every member, and each subclass picks the interface it stands for.
		internal class Fake
		{
			public IObjectContext Context { get; set; }
			public int Id { get; set; }
			public string Name { get; set; }
			public string LongName { get; set; }
			public Color BackColor { get; set; }
			public Color ForeColor { get; set; }
			public int SortKey { get; set; }
			public bool Printable { get; set; }
			public IElement AllElements { get; set; }
			public ITTEntity GetVersion(ITTHorizon horizon) => null;
			public ITTEntity DoesNotExist { get; set; }
			public ITTHorizon Horizon { get; set; }
			public bool Deleted { get; set; }
			public IEnumerable<IDepartment> Departments { get; set; }
			public bool IsAvailable(ScheduleSlot slot) => true;
			public IDepartment AllDepartments { get; set; }
			public IEnumerable<ITeacherQualification> Qualifications { get; set; }
			public bool IsQuestionMarkTeacher { get; set; }
			public bool IsStandby(ScheduleSlot slot) => false;
			public double WeeklyTarget { get; set; }
			public double LessonValue { get; set; }
			public double ReductionValue { get; set; }
			public string SubjectGroup { get; set; } = "";
			public ISubject Subject { get; set; }
			public int FromLevel { get; set; }
			public int ToLevel { get; set; }
			public IEnumerable<ISchedulableResource> SchedulableResources { get; set; }
			public ISchedulable CreateSchedulable() => null;
			public TimeSpan SchedulableStandardDuration { get; set; }
			public TimeSpan TotalTimeTarget { get; set; }
			public IDepartment Department { get; set; }
			public DateTimeRange TimeRange { get; set; }
			/// <summary>
			/// GetValue ignores the resource and returns Value.
			/// </summary>
			public double GetValue(ISchedulableResource resource) => Value;
			public IEnumerable<ScheduleSlot> Slots { get; set; }
			public bool Ignored { get; set; }
			public int PupilsMale { get; set; }
			public int PupilsFemale { get; set; }
			public string StatisticalCode { get; set; }
			public ISchedulingUnit SchedulingUnit { get; set; }
			public IEnumerable<IClass> Classes { get; set; }
			public IStudentGroup StudentGroup { get; set; }
			public ITeacher Teacher { get; set; }
			public string Text1 { get; set; }
			public string Text2 { get; set; }
			public double ValueOrFactor { get; set; }
			public Func<double, double> OperatorForValue { get; set; }
			public double Value { get; set; }
			public ValueCalculationOperatorEnum OperatorType { get; set; }
			public IEnumerable<IRoomRequirement> RoomRequirements { get; set; }
		}

		/// <summary>
		/// The subclasses add nothing; a test uses the one whose interface the method under test
		/// expects.
		/// </summary>
		private class Teacher : Fake, ITeacher { }
		private class Room : Fake, IRoom { }
		private class Subject : Fake, ISubject { }
		private class Department : Fake, IDepartment { }
		private class Qualification : Fake, ITeacherQualification { }
		private class LessonTT : Fake, ILessonTT { }

		/// <summary>
		/// Only SchedulableResources is backed by data; most other collections are null, so a
		/// method under test that enumerated one of them would throw.
		/// </summary>
		private class Context : IObjectContext
		{
			private readonly List<ISchedulableResource> resources = new List<ISchedulableResource>();

			public T Add<T>(T resource) where T : Fake, ISchedulableResource
			{
				// The back-reference lets methods reached through an element, such as a lesson's
				// search for teachers, find this context's resources.
				resource.Context = this;
				resources.Add(resource);
				return resource;
			}

			/// <summary>
			/// Adding and removing handlers does nothing, so the event is never raised.
			/// </summary>
			public event EventHandler BecomesInvalid { add { } remove { } }
			public IEnumerable<ISchedulableResource> SchedulableResources => resources;
			public IEnumerable<ISchedulableFactory> SchedulableFactories { get; set; }
			public IEnumerable<IAbsenceReason> AbsenceReasons => null;
			public IEnumerable<IDepartment> Departments => null;
			public IEnumerable<IEvent> Events => null;
			public IEnumerable<IDescription> Descriptions => null;
			public IEnumerable<ILessonSequence> LessonSequences => null;
			public IEnumerable<ILessonTimeScheme> LessonTimeSchemes => null;
			public IEnumerable<ILessonsTable> LessonsTables => null;
			public IEnumerable<IReductionReason> ReductionReasons => null;
			public IEnumerable<IRoomGroup> RoomGroups => null;
			public IEnumerable<IExternElement> ExternElements => null;
			public IEnumerable<ISubject> Subjects { get; set; }
			public IEnumerable<ISubstitution> Substitutions => null;
			public IEnumerable<IStudentGroup> StudentGroups => null;
			public IEnumerable<ITTElementFilter> TTElementFilters => null;
			public IEnumerable<ITeacherGroup> TeacherGroups => null;
			public IEnumerable<ITerm> Terms => null;
			public bool Valid => true;
			public IEntity CreateEntity(Type type) => null;
			public bool DestroyEntity(IEntity entity) => false;
			public IDepartment CurrentDepartment { get; set; }
			public ITerm CurrentTerm => null;
			public IUntisSettings UserSettings { get; set; }
		}

		[Fact]
		public void ContextOrdersElementsWithinTheDepartmentAndFindsThemByName()
		{
			var context = new Context();
			var north = new Department { Name = "N" };
			var b = context.Add(new Teacher { Name = "B", SortKey = 2 });
			var a = context.Add(new Teacher { Name = "A", SortKey = 1, Departments = new[] { north } });
			var c = context.Add(new Teacher { Name = "C", SortKey = 0, Departments = new[] { new Department() } });
			context.Add(new Teacher { Name = "D", Deleted = true });
			var room = context.Add(new Room { Name = "R" });
			context.CurrentDepartment = north;

			// With north current, a (in north, SortKey 1) and b (no department, SortKey 2) are
			// kept in key order, c's other department excludes it, and D is dropped as deleted.
			Assert.Equal(new ITeacher[] { a, b }, context.GetOrderedElements<ITeacher>());
			Assert.Equal(new IRoom[] { room }, context.GetOrderedElements<IRoom>(north));
			// The lookup by name finds c although its department is not the current one.
			Assert.Same(c, context.GetElement<ITeacher>("C"));
			Assert.Null(context.GetElement<IRoom>("C"));
			// The expected order b, a is the order the teachers were added, not the order of the
			// names in the text.
			Assert.Equal(new ITeacher[] { b, a }, context.GetElements<ITeacher>("A, B"));
		}

		[Fact]
		public void ElementsFindTheirSiblingByNameInTheOtherContext()
		{
			var original = new Context();
			var compare = new Context();
			var a = original.Add(new Teacher { Name = "A" });
			var onlyInOriginal = original.Add(new Teacher { Name = "X" });
			var sibling = compare.Add(new Teacher { Name = "A" });
			// These are static settings, and they stay set after this test ends.
			ObjectContext.OriginalWrappers = original;
			ObjectContext.CompareWrappers = compare;

			// Siblings are matched by name in both directions, from the original context to the
			// compare context and back.
			Assert.Same(sibling, a.GetSibling());
			Assert.Same(a, sibling.GetSibling());
			Assert.True(sibling.BelongsToCompareContext());
			Assert.False(onlyInOriginal.HasSibling());
			var qualification = new Qualification();
			// A qualification that was added to no context is returned as its own sibling.
			Assert.Same(qualification, qualification.GetSibling());
		}

		[Fact]
		public void SuitableTeachersAreQualifiedNotFullAndNotYetOnTheLesson()
		{
			var context = new Context();
			var math = new Subject { SubjectGroup = "Sci" };
			var physics = new Subject { SubjectGroup = "Sci" };
			var art = new Subject();
			// full has 22 lesson value plus 2 reduction against a target of 24, so it has reached
			// its target; science has 20 of 24, so it has not.
			var full = context.Add(new Teacher { Qualifications = new[] { new Qualification { Subject = math } }, WeeklyTarget = 24, LessonValue = 22, ReductionValue = 2 });
			var science = context.Add(new Teacher { Qualifications = new[] { new Qualification { SubjectGroup = "Sci" } }, WeeklyTarget = 24, LessonValue = 20 });
			context.Add(new Teacher { IsQuestionMarkTeacher = true, Qualifications = new Qualification[0], WeeklyTarget = 24 });

			// full is qualified for math by subject; science is qualified for physics through the
			// shared group "Sci", but full's math qualification does not extend to physics.
			Assert.True(full.IsQualified(math));
			Assert.True(science.IsQualified(physics));
			Assert.False(full.IsQualified(physics));
			Assert.False(full.IsQualified(art));
			Assert.False(full.IsQualified(null));
			Assert.True(full.HasReachedTargetValue());
			Assert.False(science.HasReachedTargetValue());

			// With no resources on the lesson, science is both qualified and below its target.
			var lesson = new LessonTT { Context = context, Subject = physics, SchedulableResources = new ISchedulableResource[0] };
			Assert.True(lesson.QualifiedTeachersExist());
			Assert.True(lesson.SuitableTeachersExist(true, true));
			// Once science is on the lesson, only the call with both flags false still finds a
			// suitable teacher.
			lesson.SchedulableResources = new[] { science };
			Assert.False(lesson.SuitableTeachersExist(true, false));
			Assert.True(lesson.SuitableTeachersExist(false, false));
			Assert.False(lesson.SuitableTeachersExist(false, true));
		}
	}
}
