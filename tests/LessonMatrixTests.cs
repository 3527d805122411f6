using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fenmelor.DataModel;
using Fenmelor.Forms.Controls;
using Fenmelor.Forms.UntisGrid;
using Fenmelor.FrameworkExtensions.Configuration;
using Xunit;

namespace Fenmelor.Tests
{
	/// <summary>Part 007: the lesson matrix over a small school.</summary>
	[Collection("MainFrame")] // sets ObjectContext.NativeWrappers, which the start sets
	public class LessonMatrixTests
	{
		private class Teacher : DataModelTests.Fake, ITeacher { }

		private class Subject : DataModelTests.Fake, ISubject { }

		// A lesson and its line: the matrix reads parent lessons with their couplings.
		private class LessonBase : DataModelTests.Fake, Model.Administration.IEntity
		{
			public LessonType Type => LessonType.WeeklyPeriods;
			public int WeeklyPeriods { get; set; }
			public bool WeeklyPeriodsWithHalfHour { get; set; }
			public int YearlyPeriods { get; set; }
			public TimeSpan WeeklyTimeTarget => TimeSpan.Zero;
			public IEnumerable<ITerm> TermsWithSpecificVersions => null;
			public ITermEntity GetTermVersion(ITerm term) => null;
			public ITerm Term => null;
			public void SetAllVersions(string propertyName, object value) { }
			public bool Valid => true;
		}

		private class Lesson : LessonBase, IParentLesson
		{
			public readonly List<Line> Lines = new List<Line>();
			public IEnumerable<ICoupling> Couplings => Lines;
			public ICoupling CreateCoupling() => null;
			ITermEntity ITermEntity.DoesNotExist => null;
		}

		private class Line : LessonBase, ICoupling
		{
			public IParentLesson BaseLesson { get; set; }
			ITermEntity ITermEntity.DoesNotExist => null;
		}

		private readonly List<ISchedulableFactory> lessons = new List<ISchedulableFactory>();
		private readonly DataModelTests.Context school;

		public LessonMatrixTests()
		{
			school = new DataModelTests.Context { SchedulableFactories = lessons, UserSettings = UntisSettings.CreateMemorySettings(SettingsScope.User) };
			GlobalData.CurrentHorizon = null; // the start sets the document's horizon; these entities belong to none
		}

		private void AddLesson(int periods, Subject subject, params ISchedulableResource[] resources)
		{
			var lesson = new Lesson { Context = school, WeeklyPeriods = periods, SchedulableResources = resources };
			lesson.Lines.Add(new Line { Context = school, Subject = subject, SchedulableResources = resources, BaseLesson = lesson });
			lessons.Add(lesson);
		}

		private Teacher AddTeacher(string name) => school.Add(new Teacher { Name = name, LongName = name, Printable = true, SortKey = name[0] });

		private UiTests.Klass AddClass(string name) => school.Add(new UiTests.Klass { Name = name, LongName = name, Printable = true, SortKey = name[1] });

		private static Subject NewSubject(string name) => new Subject { Name = name, LongName = name };

		[Fact]
		public void MatrixShowsThePeriodsOfEachClassAndTeacherAndReportsANewLesson()
		{
			Teacher a = AddTeacher("A"), b = AddTeacher("B");
			var c1 = AddClass("1a");
			var c2 = AddClass("1b");
			Subject math = NewSubject("MA"), german = NewSubject("DE");
			school.Subjects = new[] { math, german };
			school.UserSettings.WriteOption("ValueCalculation", "DecimalDigits", 1);
			AddLesson(3, math, c1, a);
			AddLesson(2, german, c2, a);
			AddLesson(1, german, c1, b);
			// The host's part: the program's context and colours, classes down and teachers across.
			ObjectContext.NativeWrappers = school;
			Forms.ColorStore.Init();
			using (var form = new Form())
			{
				var matrix = new UntMatrix();
				form.Controls.Add(matrix);
				form.Show();
				matrix.Einstellungen.ZeilenArt = UntMatrix.EntityType.KLASSE;
				matrix.RefreshMatrix();

				// Rows 2, 3 are 1a, 1b and columns 2, 3 are A, B; each cell names the subject with its periods.
				var print = new UntMatrixPrintInfo(matrix, new List<IElement> { c1, c2 }, new List<IElement> { a, b });
				Assert.Same(c2, print.GetRowElement(3));
				Assert.Same(b, print.GetColumnElement(3));
				Assert.Equal(new[] { "MA (3)" }, print.GetCellPrintRows(2, 2));
				Assert.Equal(new[] { "DE (1)" }, print.GetCellPrintRows(2, 3));
				Assert.Equal(new[] { "DE (2)" }, print.GetCellPrintRows(3, 2));
				Assert.Equal(0, print.GetLessonCount(3, 3));
				var sums = print.GetSumRowColInfo();
				Assert.Equal(new[] { "5", "1" }, sums.SumRow); // per teacher
				Assert.Equal(new[] { "4", "2" }, sums.SumCol); // per class

				// Periods typed for the empty cell 1b/B ask the host for a new lesson.
				UnterrichtCreatedEventArgs created = null;
				matrix.UnterrichtCreated += (sender, e) => created = e;
				var matrixGrid = (UntisSimpleGrid)matrix.Controls.Find("matrixGrid", true)[0];
				var lessonGrid = (UntisSimpleGrid)matrix.Controls.Find("untGrid", true)[0];
				matrixGrid.Row = 3;
				matrixGrid.Col = 3;
				lessonGrid.StartEditing(1, UntGridColumns.WeeklyPeriods);
				lessonGrid.SetEditText("2");
				lessonGrid.FinishEditing();
				Assert.Equal(new IClass[] { c2 }, created.Classes);
				Assert.Equal(new ITeacher[] { b }, created.Teachers);
				Assert.Equal(2, created.Stunden);
				Assert.Equal(LessonType.WeeklyPeriods, created.Type);
			}
		}
	}
}
