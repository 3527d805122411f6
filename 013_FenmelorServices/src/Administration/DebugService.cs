/*
 * Singleton that holds a user and a global settings store: callers assign them through the
 * write-only properties, and the getters return them, or null before any assignment.
 */
namespace Fenmelor.Services.Administration
{
	using Fenmelor.FrameworkExtensions.Configuration;

	public sealed class DebugService
	{
		private IUntisSettings _userSettings;
		private IUntisSettings _globalSettings;

		public IUntisSettings UserSettings
		{
			set
			{
				_userSettings = value;
			}
		}
		public IUntisSettings GlobalSettings
		{
			set
			{
				_globalSettings = value;
			}
		}

		private static DebugService _instance;

		/// <summary>
		/// Created on first access; every later call returns that same instance.
		/// </summary>
		public static DebugService Instance
		{
			get
			{
				if (_instance == null){
					_instance = new DebugService();
				}
				return _instance;
			}
		}

		public IUntisSettings GetUserSettings()
		{
			return _userSettings;
		}
		public IUntisSettings GetGlobalSettings()
		{
			return _globalSettings;
		}
	}
}
