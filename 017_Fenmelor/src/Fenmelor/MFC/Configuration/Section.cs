/*
 * Keeps a tree of named configuration sections, each with its own option list, and computes dotted
 * paths, recursive option counts and per-owner option lookups from that tree on demand.
 */
using System;
using System.Collections.Generic;

namespace Fenmelor.MFC.Configuration {

public class Section {

	protected Section m_parent;
	protected String m_name;

	protected List<Section> m_subsections;
	protected List<Fenmelor.Util.ConfigOption> m_options;
	protected ValueType m_optionsEnumerator;

	public Section() {
	}

	public String Name {
		get { return m_name; }
		set { m_name = value; }
	}
	
	/// <summary>
	/// Built recursively from the root down, joined with dots: a section "c" under "b" under the
	/// root "a" gives "a.b.c". The parent chain must not loop, or this recursion never ends.
	/// </summary>
	public String Path {
		get {
			Section parent = m_parent;
			if (parent == null) {
				return m_name;
			} else {
				return String.Format("{0}.{1}", parent.Path, m_name);
			}
		}
	}

	public Section Parent {
		get { return m_parent; }
		set { m_parent = value; }
	}

	/// <summary>
	/// The list is created on first read, so callers never get null and can add to the returned
	/// list directly; Options works the same way.
	/// </summary>
	public List<Section> Subsections {
		get {
			if (m_subsections == null) {
				m_subsections = new List<Section>();
			}
			return m_subsections;
		}
	}

	public List<Fenmelor.Util.ConfigOption> Options { 
	get {
		if (m_options == null) {
			m_options = new List<Fenmelor.Util.ConfigOption>();
		}
		return m_options; }
	}

	/// <summary>
	/// Adds this section's own options to the recursive totals of all its subsections: 2 options
	/// here plus a child holding 3 gives 5.
	/// </summary>
	public int OptionsCount {
		get {
			int result = Options.Count;
			foreach (Section subsection in Subsections) {
				result += subsection.OptionsCount;
			}
			return result;
		}
	}

	/// <summary>
	/// Whether the owner has an option of that name here that is not deleted.
	/// </summary>
	public unsafe bool HasOption(string name, int ownerId) {
		return Options.Exists(option => option.Name == name && option.NativeObject->nOwnerId == ownerId && option.NativeObject->m_bDeleted == 0);
	}

	public void ResetEnumerator()
	{
		m_optionsEnumerator = null;
	}
}
}
