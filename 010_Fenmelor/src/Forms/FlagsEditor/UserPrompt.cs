using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Fenmelor.Model.Administration.Flags;

namespace Fenmelor.Forms.FlagsEditor
{
	public sealed class UserPrompt
	{
		public FlagStateTransition Trigger { get; set; }

		/// <summary>
		/// Text is an int here, not a string.
		/// </summary>
		public int Text { get; set; }

		/// <summary>
		/// The prompts the flag's [UserPrompt] attributes name for a change of it to the new value.
		/// </summary>
		public static IEnumerable<UserPrompt> ForFlagChange(PropertyInfo flag, bool newFlagValue)
		{
			return flag.GetCustomAttributes<UserPromptAttribute>().Where(prompt => prompt.Trigger.TriggersOn(newFlagValue))
				.Select(prompt => new UserPrompt { Trigger = prompt.Trigger, Text = prompt.PromptText }).ToList();
		}
	}
}
