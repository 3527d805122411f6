/*
 * Keeps a tree of named configuration sections, addressed by dot-separated paths, and answers
 * section and option queries for the current owner id. Path lookups walk m_sections one level at a
 * time and can create missing levels. Listing and existence checks hide any section whose subtree
 * holds no option owned by that id. Options can also be walked through a native options array with
 * an index-based enumerator, and disposal releases native state through FinalizeNative.
 */
using System;
using System.Collections.Generic;
using Fenmelor.Util;

namespace Fenmelor.MFC.Configuration
{
  unsafe public partial class UntisSettingsGpn : Fenmelor.FrameworkExtensions.Configuration.UntisSettingsStringStore, IDisposable
  {
    #region Fields
    /// <summary>
    /// Top-level sections; each holds its own Subsections list, so this is the root of the tree
    /// that path lookups walk.
    /// </summary>
    protected List<Section> m_sections;

    /// <summary>
    /// Enumerator position in the native options array; ResetOptionEnumerator sets it to -1, and
    /// SetOptionEnumerator sets it to a found index.
    /// </summary>
    protected int m_currentEnumeratorIndex;

    protected Options* m_arOptions;
    #endregion

    private void Destructor()
    {
      FinalizeNative();
    }

    #region Additional Overridden methods
    public override IEnumerable<string> GetSections(string parentSection, bool wholePath)
    {
      // An empty parent means the top level, so only the root list is listed; an empty path split
      // on '.' would otherwise search for a section named "".
      if (parentSection.Length == 0)
      {
        return GetSectionNames(m_sections, wholePath);
      }

      Section parentSect = GetSection(parentSection);
      // A parent that exists but has no owned option in its subtree is treated like a missing one,
      // and the result is null rather than an empty list.
      if (parentSect != null && IsSectionOwnedByUser(parentSect))
      {
        return GetSectionNames(parentSect.Subsections, wholePath);
      }

      return null;
    }

    public override IEnumerable<string> GetOptions(string section)
    {
      Section sect = GetSection(section);
      if (sect != null && IsSectionOwnedByUser(sect))
      {
        return GetOptionNames(sect);
      }
      return null;
    }

    public override void CreateSection(string name)
    {
      // Creates every missing element of the path: for "A.B" with only A present, B is added to
      // A.Subsections with Parent set to A.
      GetSection(name, true);
    }

    public override bool HasSection(string name)
    {
      Section sect = GetSection(name);
      if (sect != null && IsSectionOwnedByUser(sect))
      {
        return true;
      }
      return false;
    }

    public override bool HasOption(string section, string option)
    {
      Section sect = GetSection(section);
      if (sect != null)
      {
        // Unlike HasSection, this does not test the whole section's ownership; the owner id is
        // handed to the section's own option check.
        return sect.HasOption(option, GetOwnerId());
      }
      return false;
    }

    public override bool RemoveSection(string name)
    {
      Section sect = GetSection(name);
      if (sect != null)
      {
        if (!IsSectionOwnedByUser(sect))
        {
          return false;
        }
        // The section stays in the tree; once all its options are marked deleted, the ownership
        // test no longer sees it, so it drops out of listings and HasSection.
        MarkAllOptionsDeleted(sect);
        return true;
      }
      return false;
    }
    #endregion

    #region Additional methods
    /// <summary>
    /// Reads the int at byte offset 8 of the native options array as the count.
    /// </summary>
    public int GetNumberOfOptions() { return *(int*)((byte*)m_arOptions + 8); }
    public COption* GetFirstOption() 
    {
      // Sets the index to -1 first, so GetNextOption starts from the first entry.
      ResetOptionEnumerator();
      return GetNextOption();
    }
    public void ResetOptionEnumerator() { m_currentEnumeratorIndex = -1; }
    public int SetOptionEnumerator(COption* pContainer)
    {
      int index = global::Module1.agtv(m_arOptions, pContainer);
      if (index < 0)
      {
        // A negative index leaves the current enumerator position unchanged.
        return -1;
      }
      m_currentEnumeratorIndex = index;
      return index;
    }
    #endregion Additional methods

    /// <summary>
    /// Finds a section in the collection of sections specified by the section path elements.  Optionally the whole
    /// section path can be created. If bCreate is true and the section is not found all nonexistent elements in the
    /// path will be created.
    /// </summary>
    protected Section GetSection(IEnumerable<string> sectionPathElements, bool bCreate)
    {
      Section parentSect = null;

      using (IEnumerator<string> sectPathElemEnumerator = sectionPathElements.GetEnumerator())
      {
        while (sectPathElemEnumerator.MoveNext())
        {
          string sectPathElem = sectPathElemEnumerator.Current;
          bool bFound = false;
          List<Section> sections = m_sections;
          if (parentSect != null)
          {
            sections = parentSect.Subsections;
          }

          // Only the first section with a matching name is followed, so with duplicate names the
          // later ones are never reached.
          foreach (Section sect in sections)
          {
            if (sect.Name == sectPathElem)
            {
              parentSect = sect;
              bFound = true;
              break;
            }
          }

          if (!bFound)
          {
            if (!bCreate)
            {
              return null;
            }

            // Create subsection in the current section
            Section subSect = new Section();
            subSect.Parent = parentSect;
            subSect.Name = sectPathElem;
            // The new section is appended to whichever list was searched, the root list when there
            // is no parent yet, and becomes the parent for the next path element.
            sections.Add(subSect);
            parentSect = subSect;
          }
        }
      }
      // An empty sequence of elements returns null, since no level was entered.
      return parentSect;
    }

    protected Section GetSection(string sectionPath, bool bCreate)
    {
      char[] sectionSeparatorChars = new char[] { '.' };
      string[] strSectionElements = sectionPath.Split(sectionSeparatorChars);

      return GetSection(strSectionElements, bCreate);
    }

    protected Section GetSection(string sectionPath)
    {
      return GetSection(sectionPath, false);
    }

    protected IEnumerable<string> GetSectionNames(IEnumerable<Section> sections, bool wholePath)
    {
      List<string> result = new List<string>();
      using (IEnumerator<Section> sectEnumer = sections.GetEnumerator())
      {
        while (sectEnumer.MoveNext())
        {
          Section sect = sectEnumer.Current;
          if (IsSectionOwnedByUser(sect))
          {
            if (wholePath)
            {
              result.Add(sect.Path);
            }
            else
            {
              result.Add(sect.Name);
            }
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Return true if there is at least one option or subsections in this section (or any of its subsections)
    /// which is owned by the user.
    /// </summary>
    protected bool IsSectionOwnedByUser(Section section)
    {
      // An empty section, such as one just made by CreateSection, returns false and stays hidden
      // until an owned option is added somewhere below it.
      foreach (var option in section.Options)
      {
        if (IsOptionOwnedByUser(option.NativeObject))
          return true;
      }
      foreach (Section subsection in section.Subsections)
      {
        if (IsSectionOwnedByUser(subsection))
          return true;
      }
      return false;
    }

    protected bool IsOptionOwnedByUser(COption* pOption)
    {
      // Owned means the int at byte offset 28 equals the current owner id and the int at byte
      // offset 16 is zero.
      if ((*(int*)((byte*)pOption + 28) == GetOwnerId()) && (*(int*)((byte*)pOption + 16) == 0))
      {
        return true;
      }
      return false;
    }

    #region Dispose
    virtual protected void Dispose(bool A_0)
    {
      // Both branches end in FinalizeNative; the managed path reaches it through Destructor.
      if (A_0)
      {
        Destructor();
      }
      else
      {
        FinalizeNative();
      }
    }

    public sealed override void Dispose()
    {
      Dispose(true);
      // Native state is already released, so the finalizer is skipped.
      GC.SuppressFinalize(this);
    }
    #endregion Dispose
  }
}
