using System;
using System.Collections.Generic;
using Fenmelor.Util;

namespace Fenmelor.MFC.Configuration
{
  /// <summary>
  /// The settings kept with the school data: the options of one owner in the data's option array,
  /// seen as a tree of sections built from the options' section paths.
  /// </summary>
  unsafe public partial class UntisSettingsGpn
  {
    protected int m_ownerId;

    public UntisSettingsGpn(Options* arOptions, int ownerId)
    {
      m_arOptions = arOptions;
      m_ownerId = ownerId;
      m_sections = new List<Section>();
      for (COption* pOption = GetFirstOption(); pOption != null; pOption = GetNextOption())
      {
        GetSection(NetUtils.ConvertCStringToManaged(&pOption->m_strSection), true).Options.Add(new ConfigOption(pOption));
      }
    }

    ~UntisSettingsGpn()
    {
      Dispose(false);
    }

    public int GetOwnerId() { return m_ownerId; }

    public COption* GetNextOption()
    {
      if (m_arOptions == null || ++m_currentEnumeratorIndex >= GetNumberOfOptions())
      {
        return null;
      }
      return (*m_arOptions)[m_currentEnumeratorIndex];
    }

    public override string ReadString(string section, string option)
    {
      ConfigOption configOption = GetOwnedOption(section, option);
      return configOption == null ? null : NetUtils.ConvertCStringToManaged(&configOption.NativeObject->m_strValue);
    }

    public override void WriteString(string section, string option, string value)
    {
      ConfigOption configOption = GetOwnedOption(section, option);
      if (configOption != null)
      {
        NetUtils.ConvertManagedToCString(&configOption.NativeObject->m_strValue, value);
      }
      else
      {
        GetSection(section, true).Options.Add(new ConfigOption(Fenmelor.NativeCore.NativeOptions.Add(m_arOptions, section, option, value, GetOwnerId())));
      }
    }

    protected ConfigOption GetOwnedOption(string section, string option)
    {
      return GetSection(section)?.Options.Find(o => o.Name == option && IsOptionOwnedByUser(o.NativeObject));
    }

    protected IEnumerable<string> GetOptionNames(Section section)
    {
      var result = new List<string>();
      foreach (ConfigOption option in section.Options)
      {
        if (IsOptionOwnedByUser(option.NativeObject))
        {
          result.Add(option.Name);
        }
      }
      return result;
    }

    /// <summary>
    /// Marks the user's options of the section and its subsections deleted.
    /// </summary>
    protected void MarkAllOptionsDeleted(Section section)
    {
      foreach (ConfigOption option in section.Options)
      {
        if (IsOptionOwnedByUser(option.NativeObject))
        {
          option.NativeObject->m_bDeleted = 1;
        }
      }
      foreach (Section subsection in section.Subsections)
      {
        MarkAllOptionsDeleted(subsection);
      }
    }

    /// <summary>
    /// The option array belongs to the school data; the store only lets go of it.
    /// </summary>
    protected void FinalizeNative()
    {
      m_arOptions = null;
    }
  }
}
