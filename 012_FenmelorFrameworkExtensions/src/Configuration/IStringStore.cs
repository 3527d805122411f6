using System.Collections.Generic;

namespace Fenmelor.FrameworkExtensions.Configuration
{
	/// <summary>
	/// The storage primitives of a settings store that keeps every value as a string.
	/// GetSections and GetOptions give null for a section that does not exist.
	/// </summary>
	public interface IStringStore
	{
		void CreateSection(string name);
		bool HasSection(string name);
		bool HasOption(string section, string option);
		bool RemoveSection(string name);
		IEnumerable<string> GetSections(string parentSection, bool wholePath);
		IEnumerable<string> GetOptions(string section);
		string ReadString(string section, string option);
		void WriteString(string section, string option, string value);
	}
}
