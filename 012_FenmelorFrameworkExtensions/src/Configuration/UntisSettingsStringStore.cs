/*
 * Gives typed reads and writes over the string primitives a subclass supplies, converting through
 * TypeDescriptor converters. Reads are gated by HasOption before ReadString is called.
 * TryReadOption absorbs only conversion failures. Array options are joined with commas after
 * escaping, and SplitItems reverses that. ReadSection and UpdateSection copy raw option strings
 * through the option enumerator, rewriting each section path relative to the source section.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace Fenmelor.FrameworkExtensions.Configuration
{
	/// <summary>
	/// IUntisSettings over the string primitives of IStringStore: values are converted with the
	/// invariant culture, array options are stored as one string of comma-separated items
	/// (a comma or backslash inside an item is escaped with a backslash).
	/// </summary>
	public abstract class UntisSettingsStringStore : IUntisSettings, IStringStore, IPelratroSettings
	{
		public abstract void CreateSection(string name);
		public abstract bool HasSection(string name);
		public abstract bool HasOption(string section, string option);
		public abstract bool RemoveSection(string name);
		public abstract IEnumerable<string> GetSections(string parentSection, bool wholePath);
		public abstract IEnumerable<string> GetOptions(string section);
		public abstract string ReadString(string section, string option);
		public abstract void WriteString(string section, string option, string value);

		public virtual void Dispose()
		{
		}

		public T ReadOption<T>(string section, string option)
		{
			// Checked first so that a missing option always raises KeyNotFoundException, whatever
			// the subclass's ReadString would do.
			if (!HasOption(section, option))
				throw new KeyNotFoundException($"Option {section}/{option} not found.");
			return FromString<T>(ReadString(section, option));
		}

		public T ReadOption<T>(string section, string option, T defaultValue)
		{
			// Falls back to defaultValue both when the option is missing and when its text does
			// not convert.
			return TryReadOption(section, option, out T value) ? value : defaultValue;
		}

		public bool TryReadOption<T>(string section, string option, out T value)
		{
			// Set before any return so the out value is assigned on every path, including
			// failures.
			value = default(T);
			if (!HasOption(section, option))
				return false;
			// Only FormatException, NotSupportedException, or an exception wrapping a
			// FormatException count as a failed read, since some converters wrap the format error.
			// Any other exception propagates.
			try
			{
				value = FromString<T>(ReadString(section, option));
				return true;
			}
			catch (Exception e) when (e is FormatException || e is NotSupportedException || e.InnerException is FormatException)
			{
				return false;
			}
		}

		public IEnumerable<T> ReadArrayOption<T>(string section, string option)
		{
			// A missing option throws through ReadOption. An empty string yields no items, and
			// each item is converted separately.
			return SplitItems(ReadOption<string>(section, option)).Select(FromString<T>).ToList();
		}

		public void WriteOption<T>(string section, string option, T value)
		{
			WriteString(section, option, ToString(value));
		}

		public void WriteArrayOption<T>(string section, string option, IEnumerable<T> values)
		{
			// Backslashes are doubled before commas are escaped, so the backslash added in front
			// of a comma is not doubled again. Example: items "a,b" and "c\" are written as
			// "a\,b,c\\".
			WriteString(section, option, string.Join(",", values.Select(v => ToString(v).Replace("\\", "\\\\").Replace(",", "\\,"))));
		}

		/// <summary>
		/// Turns the null that GetOptions returns for an unknown section into an empty sequence.
		/// </summary>
		IEnumerable<string> IUntisSettings.GetOptions(string section)
		{
			return GetOptions(section) ?? Enumerable.Empty<string>();
		}

		public IEnumerable<string> GetSubSections(string section)
		{
			return GetSubSections(section, SectionPathKind.Child);
		}

		public IEnumerable<string> GetSubSections(string section, SectionPathKind kind)
		{
			return GetSections(section, kind == SectionPathKind.Full) ?? Enumerable.Empty<string>();
		}

		public IUntisSettings ReadSection(string section)
		{
			if (!HasSection(section))
				return null;
			// The copy is a memory store, with the section's own options placed at "".
			var copy = UntisSettings.CreateMemorySettings(SettingsScope.User);
			copy.UpdateSection(this, section, "");
			return copy;
		}

		public void UpdateSection(IUntisSettings source, string sourceSection, string destinationSection)
		{
			foreach (UntisSettingsOption option in new UntisSettingsOptionEnumerator(source, sourceSection).AsEnumerable())
			{
				// Example: with sourceSection "a", an option in "a.b.c" gets relative path "b.c",
				// and one in "a" gets "". With destination "x" these become "x.b.c" and "x".
				// Values are copied as raw strings, with no conversion.
				string relative = option.Section.Length > sourceSection.Length ? option.Section.Substring(sourceSection.Length).TrimStart('.') : "";
				string target = destinationSection.Length == 0 ? relative : relative.Length == 0 ? destinationSection : destinationSection + "." + relative;
				WriteString(target, option.Option, source.ReadOption<string>(option.Section, option.Option));
			}
		}

		public IEnumerator<UntisSettingsOption> GetEnumerator()
		{
			return new UntisSettingsOptionEnumerator(this);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		private static T FromString<T>(string text)
		{
			return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(text);
		}

		private static string ToString<T>(T value)
		{
			return TypeDescriptor.GetConverter(typeof(T)).ConvertToInvariantString(value);
		}

		private static IEnumerable<string> SplitItems(string text)
		{
			// An empty string gives no items, which is how an empty array is written.
			if (text.Length == 0)
				yield break;
			var item = new StringBuilder();
			for (int i = 0; i < text.Length; i++)
			{
				// A backslash takes the next character literally. A lone backslash at the very end
				// falls through and is kept as itself. Example: "a\,b,c\\" gives "a,b" and "c\".
				if (text[i] == '\\' && i + 1 < text.Length)
					item.Append(text[++i]);
				else if (text[i] == ',')
				{
					yield return item.ToString();
					item.Clear();
				}
				else
					item.Append(text[i]);
			}
			// The last item is yielded after the loop, so "a," gives "a" and "".
			yield return item.ToString();
		}
	}

	internal static class EnumeratorExtensions
	{
		public static IEnumerable<T> AsEnumerable<T>(this IEnumerator<T> enumerator)
		{
			while (enumerator.MoveNext())
				yield return enumerator.Current;
		}
	}
}
