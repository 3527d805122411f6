using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

using Fenmelor.FrameworkExtensions.Configuration;

namespace Fenmelor.Window
{
  /// <summary>
  /// Central registry of windows, templates and links, where a link is an extra name that resolves
  /// to a registered window. Windows and templates must have unique, non-blank names, and GetWindow
  /// resolves a link before it looks up a window. Arrangements come either from a template, built
  /// with a layouter, or from WindowArrangementStore, under the section
  /// "&lt;prefix&gt;.&lt;name&gt;", through SavableWindowArrangement. The constructor registers the
  /// embedded templates, so construction throws if one of them has a blank or duplicate name.
  /// WindowArrangementStore must be assigned before any of the stored-arrangement methods is
  /// called.
  /// </summary>
  public class WindowManager
  {

    protected static WindowManager s_defaultWindowManager;

    protected List<Template> _templates;
    protected List<IWindow> _windows;
    protected Dictionary<String, String> _links;

    private String _windowArrangementSectionPrefix;

    protected WindowManager()
    {
      _templates = new List<Template>();
      _windows = new List<IWindow>();
      _links = new Dictionary<String, String>();

      _windowArrangementSectionPrefix = "WindowArrangements";

      AddEmbeddedTemplates();
    }

    /// <summary>
    /// Created on first access and reused from then on.
    /// </summary>
    public static WindowManager DefaultWindowManager
    {
      get
      {
        if (s_defaultWindowManager == null)
          s_defaultWindowManager = new WindowManager();

        return s_defaultWindowManager;
      }
    }

    public IEnumerable<IWindow> Windows
    {
      get { return _windows.AsEnumerable(); }
    }

    public IEnumerable<String> Links
    {
      get { return _links.Keys.AsEnumerable(); }
    }

    public IEnumerable<Template> Templates
    {
      get { return _templates.AsEnumerable(); }
    }

    /// <summary>
    /// Scans every type of every loaded assembly for a non-interface IWindow type whose ToString
    /// equals typeName; for example, "Ns.EditorWindow" matches the class EditorWindow in the
    /// namespace Ns. The first match is created through its parameterless constructor, and null is
    /// returned when nothing matches or that constructor is missing.
    /// </summary>
    public static IWindow CreateWindowFromTypeName(string typeName)
    {
      var interfaceType = typeof(IWindow);
      var potentialWindowTypes =
              from s in AppDomain.CurrentDomain.GetAssemblies().ToList()
              from p in s.GetTypes()
              where interfaceType.IsAssignableFrom(p)  && !p.IsInterface && p.ToString() == typeName
              select p;

      if (potentialWindowTypes.Count() > 0)
      {
        try
        {
          IWindow window = (IWindow)Activator.CreateInstance(potentialWindowTypes.First());
          return window;
        }
        catch (System.MissingMethodException) { }
      }

      return null;
    }

    public void RegisterWindow(IWindow window)
    {
      if (window.Name == "")
      {
        throw new ArgumentException("A blank window name is not allowed.");
      }

      // Registering the same instance again does nothing; a different instance that carries an
      // already registered name throws.
      if (!_windows.Contains(window))
      {
        if (_windows.Contains(window.Name))
        {
          throw new WindowManagerException("Another window with that name is already registered. Window names must be unique.");
        }
        _windows.Add(window);
      }
    }

    public void RegisterTemplate(Template template)
    {
      if (template.Name == "")
      {
        throw new ArgumentException("A blank template name is not allowed.");
      }

      if (!_templates.Contains(template))
      {
        if (_templates.Contains(template.Name))
        {
          throw new WindowManagerException("Another template with that name is already registered. Template names must be unique.");
        }
        _templates.Add(template);
      }
    }

    /// <summary>
    /// A link name may not equal a window name, and the target must be a registered window; an
    /// existing link of the same name is overwritten.
    /// </summary>
    public void SetLink(String linkName, String windowName)
    {
      if (_windows.Contains(linkName))
      {
        throw new WindowManagerException("A window with the link name already exists.");
      }

      if (!_windows.Contains(windowName))
      {
        throw new WindowManagerException("A window with that name does not exist.");
      }

      _links[linkName] = windowName;
    }

    public void RemoveLink(String linkName)
    {
      if (_links.ContainsKey(linkName))
      {
        _links.Remove(linkName);
      }
    }

    /// <summary>
    /// Links are checked first, so a link named "Main" pointing to "Editor" returns the Editor
    /// window; a missing name surfaces as a WindowManagerException instead of a
    /// KeyNotFoundException.
    /// </summary>
    public IWindow GetWindow(string name)
    {
      String windowName;

      try
      {
        if (_links.ContainsKey(name))
        {
          windowName = _links[name];
          return _windows.GetWindowByName(windowName);
        }
        else
        {
          return _windows.GetWindowByName(name);
        }
      }
      catch (KeyNotFoundException)
      {
        var message = String.Format("Window {0} not found.", name);
        throw new WindowManagerException(message);
      }
    }

    /// <summary>
    /// Regex.IsMatch is not anchored, so the pattern "Edit" also matches "MainEditor". The query is
    /// deferred and runs against the window list as it is when enumerated.
    /// </summary>
    public IEnumerable<IWindow> GetWindowsByPattern(String pattern)
    {
      return _windows.Where(window => Regex.IsMatch(window.Name, pattern));
    }

    /// <summary>
    /// Returns null for an unknown name, whereas CreateWindowArrangement throws for one.
    /// </summary>
    public Template GetTemplate(String name)
    {
      if (_templates.Contains(name))
      {
        return _templates.GetTemplateByName(name);
      }
      else
        return null;
    }

    public IWindowArrangement CreateWindowArrangement(string templateName, ILayouter layouter)
    {
      if (!_templates.Contains(templateName))
      {
        throw new WindowManagerException(String.Format("Template '{0}' not found.", templateName));
      }

      Template template = _templates.GetTemplateByName(templateName);
      IWindowArrangement result = template.CreateWindowArrangement(layouter, this);

      return result;
    }

    /// <summary>
    /// Uses a new BasicLayouter for each arrangement.
    /// </summary>
    public IWindowArrangement CreateWindowArrangement(String templateName)
    {
      return CreateWindowArrangement(templateName, new BasicLayouter());
    }

    public void FlushTemplates()
    {
      _templates.Clear();
    }

    /// <summary>
    /// Each window is closed before the lists are cleared; the links are cleared too, since they
    /// would otherwise point to windows that are gone. Templates are kept.
    /// </summary>
    public void FlushWindows()
    {
      foreach (var window in _windows)
      {
        window.Close();
      }
      _windows.Clear();
      _links.Clear();
    }

    /// <summary>
    /// Writes the sorted window names and then each sorted link with its target, for example
    /// "\tMain -&gt; Editor", as UTF-8 text to the file at path.
    /// </summary>
    public void WriteDebugFile(String path)
    {
      var sb = new StringBuilder();

      sb.Append("Available windows:\r\n");
      foreach (var windowName in Windows.OrderBy(w => w.Name).GetNames())
      {
        sb.Append("\t");
        sb.Append(windowName);
        sb.Append("\r\n");
      }

      sb.Append("\r\nAvailable Links:\r\n");
      foreach (var linkName in Links.OrderBy(l => l))
      {
        // Resolves each link through GetWindow to print the target window's actual name.
        var window = GetWindow(linkName);
        sb.Append("\t");
        sb.Append(linkName);
        sb.Append(" -> ");
        sb.Append(window.Name);
        sb.Append("\r\n");
      }

      File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
    }

    public IUntisSettings WindowArrangementStore { get; set; }

    public String WindowArrangementSectionPrefix
    {
      get { return _windowArrangementSectionPrefix; }
      private set { _windowArrangementSectionPrefix = value; }
    }

    public Boolean ContainsWindowArrangement(String name)
    {
      var arrangementSection = GetWindowArrangementSection(name);
      return WindowArrangementStore.HasSection(arrangementSection);
    }

    /// <summary>
    /// True for a registered window name or for a link name.
    /// </summary>
    public Boolean ContainsWindow(String name)
    {
      if (_windows.Contains(name))
        return true;
      if (_links.ContainsKey(name))
        return true;
      return false;
    }

    public IWindowArrangement GetWindowArrangement(String name)
    {
      var arrangementSection = GetWindowArrangementSection(name);
      if (!WindowArrangementStore.HasSection(arrangementSection))
      {
        throw new WindowManagerException(String.Format("Window arrangement {0} not found.",name));
      }

      // The arrangement section is passed as the key prefix, so its windows are read from
      // "<section>.<window>".
      return SavableWindowArrangement.CreateFrom(WindowArrangementStore, arrangementSection, this);
    }

    public void RemoveWindowArrangement(String name)
    {
      var arrangementSection = GetWindowArrangementSection(name);
      if (WindowArrangementStore.HasSection(arrangementSection))
        WindowArrangementStore.RemoveSection(arrangementSection);
     }

    /// <summary>
    /// The arrangement is first copied into a SavableWindowArrangement. A section of the same name
    /// is removed before writing, so a save under an existing name replaces that entry.
    /// </summary>
    public void SaveWindowArrangement(IWindowArrangement arrangement, String name)
    {
      var savableArrangement = new SavableWindowArrangement(arrangement);

      var arrangementSection = GetWindowArrangementSection(name);
      if (WindowArrangementStore.HasSection(arrangementSection))
        WindowArrangementStore.RemoveSection(arrangementSection);

      savableArrangement.SaveTo(WindowArrangementStore, arrangementSection);
    }

    /// <summary>
    /// Called from the constructor, so the embedded templates are available from the first access
    /// to the manager.
    /// </summary>
    private void AddEmbeddedTemplates()
    {
      ITemplateReader reader = new XmlTemplateReader();
      List<Template> templates = reader.LoadString(WindowManagerResources.EmbeddedTemplates);

      foreach (var template in templates) RegisterTemplate(template);
    }

    /// <summary>
    /// With the prefix "WindowArrangements" and the name "Desk", the section is
    /// "WindowArrangements.Desk"; with an empty prefix, it is just "Desk".
    /// </summary>
    private String GetWindowArrangementSection(String name)
    {
      if (_windowArrangementSectionPrefix.Length > 0)
        return String.Format("{0}.{1}", _windowArrangementSectionPrefix, name);
      else
        return name;
    }
  }
}
