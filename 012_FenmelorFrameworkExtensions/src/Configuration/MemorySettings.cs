/*
 * Stores each section as a dictionary of option strings, keyed by its full dotted path. Parent
 * sections exist implicitly: a section counts as present when it or any path below it is stored,
 * and "" always exists. Writing an option creates its section, while reading a missing option
 * throws from the dictionary.
 */
using System.Collections.Generic;
using System.Linq;

namespace Fenmelor.FrameworkExtensions.Configuration
{
	/// <summary>
	/// A settings store kept in memory: sections by their dotted path, each with its options.
	/// </summary>
	internal sealed class MemorySettings : UntisSettingsStringStore
	{
		private readonly Dictionary<string, Dictionary<string, string>> _sections = new Dictionary<string, Dictionary<string, string>>();

		public MemorySettings(SettingsScope scope)
		{
			Scope = scope;
		}

		public SettingsScope Scope { get; }

		public override void CreateSection(string name)
		{
			if (!_sections.ContainsKey(name))
				_sections[name] = new Dictionary<string, string>();
		}

		public override bool HasSection(string name)
		{
			// Returns true for "a" when only "a.b" is stored, even though "a" has no dictionary of
			// its own.
			return name.Length == 0 || _sections.Keys.Any(path => IsSameOrBelow(path, name));
		}

		public override bool HasOption(string section, string option)
		{
			return _sections.TryGetValue(section, out var options) && options.ContainsKey(option);
		}

		public override bool RemoveSection(string name)
		{
			// Collected with ToList before removing, since the dictionary cannot change while it
			// is being enumerated. The test uses "a." as the prefix, so "ab" is not removed with
			// "a". Returns false when nothing was stored.
			var paths = _sections.Keys.Where(path => IsSameOrBelow(path, name)).ToList();
			paths.ForEach(path => _sections.Remove(path));
			return paths.Count > 0;
		}

		public override IEnumerable<string> GetSections(string parentSection, bool wholePath)
		{
			if (!HasSection(parentSection))
				return null;
			string prefix = parentSection.Length == 0 ? "" : parentSection + ".";
			// Example: with "a.b.c" and "a.d" stored, parent "a" gives "b" and "d", or "a.b" and
			// "a.d" with wholePath. Parent "" gives the first segment of every path.
			return _sections.Keys
				.Where(path => path.Length > prefix.Length && path.StartsWith(prefix))
				.Select(path => path.Substring(prefix.Length).Split('.')[0])
				.Distinct()
				.Select(child => wholePath ? prefix + child : child)
				.ToList();
		}

		public override IEnumerable<string> GetOptions(string section)
		{
			// A section that exists only through paths below it gives an empty list; an unknown
			// section gives null.
			return _sections.TryGetValue(section, out var options) ? options.Keys.ToList() : HasSection(section) ? new List<string>() : null;
		}

		public override string ReadString(string section, string option)
		{
			return _sections[section][option];
		}

		public override void WriteString(string section, string option, string value)
		{
			CreateSection(section);
			_sections[section][option] = value;
		}

		private static bool IsSameOrBelow(string path, string section)
		{
			return path == section || path.StartsWith(section + ".");
		}
	}
}
