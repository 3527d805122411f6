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
	}
}
