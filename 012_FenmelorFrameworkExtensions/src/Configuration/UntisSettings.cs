using System;

namespace Fenmelor.FrameworkExtensions.Configuration
{
	/// <summary>
	/// The program's settings: the user profile the start sets, and stores made on demand.
	/// </summary>
	public static class UntisSettings
	{
		/// <summary>The user profile; a memory store until the start sets the program's own.</summary>
		public static IUntisSettings Profile { get; set; } = CreateMemorySettings(SettingsScope.User);

		/// <summary>The folder the program runs from.</summary>
		public static string ApplicationFolder => AppDomain.CurrentDomain.BaseDirectory;

		public static IUntisSettings CreateMemorySettings(SettingsScope scope)
		{
			return new MemorySettings(scope);
		}
	}

	/// <summary>The settings of the program's own part (logging and the like).</summary>
	public static class PelratroSettings
	{
		public static IPelratroSettings Profile { get; set; } = new MemorySettings(SettingsScope.User);
	}
}
