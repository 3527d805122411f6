namespace Fenmelor.FrameworkExtensions.Configuration
{
	/// <summary>
	/// Named on/off switches kept as boolean options of one section of a settings store; a flag
	/// that was never set is off.
	/// </summary>
	public class Flags
	{
		private readonly IUntisSettings _settings;
		private readonly string _section;

		public Flags(IUntisSettings settings, string section)
		{
			_settings = settings;
			_section = section;
		}

		public bool GetFlag(string name)
		{
			return _settings.ReadOption(_section, name, false);
		}

		public void SetFlag(string name, bool value)
		{
			_settings.WriteOption(_section, name, value);
		}
	}
}
