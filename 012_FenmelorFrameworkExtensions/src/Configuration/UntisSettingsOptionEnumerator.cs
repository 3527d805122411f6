/*
 * Enumerates every option in a settings tree depth-first. The options directly in the root section
 * come first, then those of each subsection in turn, each read through a nested enumerator rooted
 * at the subsection's dotted path. Reset builds the underlying iterator, so both constructors call
 * it. MoveNext and Current forward to that iterator.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Fenmelor.FrameworkExtensions.Configuration
{
	public sealed class UntisSettingsOptionEnumerator : IEnumerator<UntisSettingsOption>
	{
		private IUntisSettings _settings;
		private string _rootSection;
		private IEnumerator<UntisSettingsOption> _internalOptionsEnumerator;
		private bool _valid;
		
		public UntisSettingsOptionEnumerator(IUntisSettings settings)
		{
			this._settings = settings;
			_valid = true;
			_rootSection = "";
			Reset();
		}
		
		public UntisSettingsOptionEnumerator(IUntisSettings settings, string rootSection)
		{
			this._settings = settings;
			_valid = true;
			_rootSection = rootSection;
			Reset();
		}
		
		public void Dispose()
		{
			_internalOptionsEnumerator.Dispose();
		}
		
		public void Reset()
		{
			// Calling the iterator method only creates it, so GetOptions and GetSubSections are
			// not called until the first MoveNext.
			_internalOptionsEnumerator = RecursivelyIterateOptions();
		}
		
		public bool MoveNext()
		{
			return _internalOptionsEnumerator.MoveNext();
		}
		
		object IEnumerator.Current => _internalOptionsEnumerator.Current;

		public UntisSettingsOption Current => _internalOptionsEnumerator.Current;
		
		public bool Valid
		{
			get { return this._valid; }
			// Valid can only go from true to false. Setting it to false again is allowed, but
			// setting it to true after it was cleared throws.
			set { if (value && !_valid) throw new InvalidOperationException("Invalidated enumerators cannot be made valid again!"); this._valid = value; }
		}
		
		private IEnumerator<UntisSettingsOption> RecursivelyIterateOptions()
		{
			foreach (string option in _settings.GetOptions(_rootSection))
			{
				yield return new UntisSettingsOption{
					 Section = _rootSection,
				     Option = option
				};
			}

			foreach (string s in _settings.GetSubSections(_rootSection))
			{
				string sectionToPassToSubIterator = s;
				// Example: from the root "" a subsection "A" stays "A", and under root "A" a
				// subsection "B" becomes "A.B".
				if (_rootSection.Length > 0) sectionToPassToSubIterator = string.Format("{0}.{1}", _rootSection, s);
				UntisSettingsOptionEnumerator subEnumerator = new UntisSettingsOptionEnumerator(_settings, sectionToPassToSubIterator);
				while (subEnumerator.MoveNext())
				{
					yield return subEnumerator.Current;
				}
			}
		}
	}
}
