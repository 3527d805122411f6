using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fenmelor.Forms.Controls;
using Xunit;

namespace Fenmelor.Tests
{
	/// <summary>Part 007: the search combo boxes, the notification centre through them, the dialogs.</summary>
	public class UiTests
	{
		[Fact]
		public void EveryFormAndControlWithoutArgumentsCanBeBuilt()
		{
			var failures = new List<string>();
			foreach (var type in typeof(CooleComboBox).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Control)) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null))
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
