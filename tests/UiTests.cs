using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fenmelor.DataModel;
using Fenmelor.Forms;
using Fenmelor.Forms.Controls;
using Fenmelor.Notification;
using Xunit;

namespace Fenmelor.Tests
{
	/// <summary>Part 007: the search combo boxes, the notification centre through them, the dialogs.</summary>
	public class UiTests
	{
		// In the program 017's wrappers are both 011 elements and 008 entities, which the centre posts.
		private class Reason : DataModelTests.Fake, IAbsenceReason, Model.Administration.IEntity
		{
			public bool Valid => true;
		}

		internal class Klass : DataModelTests.Fake, IClass
		{
			public ILessonsTable LessonsTable => null;
			public string Level { get; set; }
		}

		private static Reason[] Reasons() => new[]
		{
			new Reason { Name = "FB", LongName = "Fortbildung", SortKey = 1 },
			new Reason { Name = "DR", LongName = "Dienstreise", SortKey = 3 },
			new Reason { Name = "KR", LongName = "Krank", SortKey = 2 },
			new Reason { Name = "KUR", LongName = "Kur", SortKey = 4 },
		};

		[Fact]
		public void SearchBoxListsMatchesByPositionThenSortKeyAndEnterTakesTheFirst()
		{
			var box = new CooleComboBox(ComboBoxItemProviderFactory.CreateProvider(Reasons()));
			using (var form = new Form { Controls = { box } })
			{
				form.Show();
				IComboBoxItem[] finished = null;
				box.FinishedEdit += (s, e) => finished = e.SelectedElements;
				box.DropDown(); // as the first key typed does
				box.ComboBoxText = "r";
				Assert.Equal(new[] { "KR", "DR", "KUR", "FB" }, box.Controller.QueryItems.Select(i => i.Name));
				box.ComboBoxText = "kRa";
				Assert.Equal(new[] { "KR" }, box.Controller.QueryItems.Select(i => i.Name));
				box.PressKeyEnter();
				Assert.Equal(new[] { "KR" }, finished.Select(i => i.Name));
			}
		}

		[Fact]
		public void SearchBoxesFollowEntitiesPostedToTheCentre()
		{
			var reasons = Reasons();
			using (var coole = new CooleComboBox(ComboBoxItemProviderFactory.CreateProvider(reasons)))
			using (var jalle = new JalleRia(ComboBoxItemProviderFactory.CreateProvider(reasons)))
			{
				jalle.SetVisibleType(typeof(IAbsenceReason));
				var added = new Reason { Name = "UR", LongName = "Urlaub" };
				NotificationCenter.Instance.EntityNotifications.Post(added, CausingAction.New, null);
				Assert.Contains(coole.Controller.Items, i => i.GetOrigin() == added);
				Assert.NotNull(jalle.FindEntity(added));

				NotificationCenter.Instance.EntityNotifications.Post(reasons[0], CausingAction.Deleted, null);
				Assert.DoesNotContain(coole.Controller.Items, i => i.GetOrigin() == reasons[0]);
				Assert.Null(jalle.FindEntity(reasons[0]));
			}
		}

		[Fact]
		public void EveryFormAndControlWithoutArgumentsCanBeBuilt()
		{
			var failures = new List<string>();
			// The lesson matrix needs the program's object context; LessonMatrixTests builds it over one.
			foreach (var type in typeof(CooleComboBox).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Control)) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null && t != typeof(UntMatrix)))
			{
				try
				{
					((Control)Activator.CreateInstance(type)).Dispose();
				}
				catch (Exception e)
				{
					failures.Add(type.Name + ": " + e.GetBaseException());
				}
			}
			Assert.True(failures.Count == 0, string.Join("\n", failures));
		}
	}
}
