using System;
using System.Collections.Generic;

namespace Fenmelor.FrameworkExtensions.Configuration
{
	/// <summary>
	/// A settings store of dotted sections ("a.b.c") holding named options. Enumerating it yields
	/// every option depth-first (see UntisSettingsOptionEnumerator).
	/// </summary>
	public interface IUntisSettings : IEnumerable<UntisSettingsOption>, IDisposable
	{
		void CreateSection(string name);
		bool HasSection(string section);
		bool HasOption(string section, string option);
		bool RemoveSection(string section);

		/// <summary>Throws KeyNotFoundException when the option is missing.</summary>
		T ReadOption<T>(string section, string option);
		T ReadOption<T>(string section, string option, T defaultValue);
		bool TryReadOption<T>(string section, string option, out T value);
		IEnumerable<T> ReadArrayOption<T>(string section, string option);
		void WriteOption<T>(string section, string option, T value);
		void WriteArrayOption<T>(string section, string option, IEnumerable<T> values);

		IEnumerable<string> GetOptions(string section);
		IEnumerable<string> GetSubSections(string section);
		IEnumerable<string> GetSubSections(string section, SectionPathKind kind);

		/// <summary>
		/// A copy of the section, addressed relative to it (its own options lie in section ""), or
		/// null when the section does not exist.
		/// </summary>
		IUntisSettings ReadSection(string section);

		/// <summary>Copies every option below sourceSection of source to below destinationSection.</summary>
		void UpdateSection(IUntisSettings source, string sourceSection, string destinationSection);
	}

	/// <summary>How GetSubSections names the sections it returns.</summary>
	public enum SectionPathKind
	{
		Child,
		Full
	}

	public class UntisSettingsOption
	{
		public string Section { get; set; }
		public string Option { get; set; }
	}

	/// <summary>The settings store of the program's own part, with the same API.</summary>
	public interface IPelratroSettings : IUntisSettings
	{
	}
}
