/*
 * Holds a list of window compounds that can be written to a settings store and rebuilt from it.
 * SaveTo writes one section per window with its type name, bounds and parameters, and then writes
 * the list of window names under the ArrangementProperties section. CreateFrom reads that list
 * back, takes each window from the given WindowManager or instantiates and registers it by type
 * name, and restores its bounds and parameters. The copy constructor clones the compounds, so the
 * saved list is independent of the source arrangement while the window objects are shared.
 * ShowWindows shows the compounds in list order, with no layouter involved.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Fenmelor.FrameworkExtensions.Configuration;

namespace Fenmelor.Window
{
  public class SavableWindowArrangement : IWindowArrangement
  {

    private static readonly string _propertiesSubsection = "ArrangementProperties";
    private static readonly string _windowsOption = "Windows";

    private List<WindowCompound> _windowCompounds;

    /// <summary>
    /// For the prefix "Arr.Desk" and the window name "Editor", this reads the name list from
    /// "Arr.Desk.ArrangementProperties"/"Windows", bounds and Type from "Arr.Desk.Editor", and
    /// parameters from "Arr.Desk.Editor.Parameters".
    /// </summary>
    public static SavableWindowArrangement CreateFrom(IUntisSettings settings, string sectionPrefix, WindowManager windowManager)
    {
      // Appends a dot to a non-empty prefix that lacks one, so that "Arr.Desk" and "Arr.Desk."
      // give the same keys; an empty prefix stays empty and the sections are used unprefixed.
      if ((sectionPrefix.Length > 0 ) && (sectionPrefix.Last() != '.'))
        sectionPrefix = sectionPrefix + '.';

      var propertiesSection = sectionPrefix + _propertiesSubsection;
      // Without the Windows option nothing can be rebuilt, so the method throws an
      // ArgumentException instead of returning an empty arrangement.
      if (!settings.HasOption(propertiesSection, _windowsOption))
      {
        var exceptionString = String.Format("The given settings object is missing the '{0}' section", _propertiesSubsection);
        throw new ArgumentException(exceptionString, "settings");
      }

      var arrangement = new SavableWindowArrangement();

      var windows = settings.ReadArrayOption<String>(propertiesSection, _windowsOption);
      foreach (String windowName in windows)
      {
        IWindow concreteWindow = null;
        var windowSection = sectionPrefix + windowName;

        // A window that is already known to the manager, whether by name or by link, is reused;
        // GetWindow signals an unknown name with a WindowManagerException, which switches to
        // creating the window from its saved type.
        try
        {
          concreteWindow = windowManager.GetWindow(windowName);
        }
        catch (WindowManagerException)
        {
          var windowType = settings.ReadOption<String>(windowSection, "Type");
          // The result is null when no loaded IWindow type has this full name or when the type has
          // no parameterless constructor; in either case the load stops with an exception.
          concreteWindow = WindowManager.CreateWindowFromTypeName(windowType);
          if (concreteWindow == null)
          {
            var message = String.Format("A window of name {0} is not registered with the default window manager, nor is the window type {1} instantiable.",
              windowName, windowType);
            throw new WindowManagerException(message);
          }
          // The name must be set before registering, because RegisterWindow rejects a blank name
          // and checks for duplicate names.
          concreteWindow.Name = windowName;
          windowManager.RegisterWindow(concreteWindow);
        }

        var windowCompound = new WindowCompound();
        windowCompound.Window = concreteWindow;
        arrangement._windowCompounds.Add(windowCompound);

        // The saved bounds are applied to the window even when it was reused from the manager,
        // which moves an existing window to its stored place.
        var bounds = new Rectangle(
          settings.ReadOption<int>(windowSection, "Left"),
          settings.ReadOption<int>(windowSection, "Top"),
          settings.ReadOption<int>(windowSection, "Width"),
          settings.ReadOption<int>(windowSection, "Height"));
        concreteWindow.Bounds = bounds;

        var parametersSection = windowSection + ".Parameters";
        // The Parameters section is optional; when it exists, each of its options becomes one
        // entry in the compound's parameters.
        if (settings.HasSection(parametersSection))
        {
          foreach (var paramName in settings.GetOptions(parametersSection))
            windowCompound.WindowParameters.Add(paramName, settings.ReadOption<string>(parametersSection, paramName));
        }
      }

      return arrangement;
    }

    public WindowCanvas Canvas { get; set; }

    /// <summary>
    /// Each compound is cloned, so adding to or removing from this list, or editing a clone's
    /// parameter dictionary, leaves the source arrangement unchanged; the window objects themselves
    /// are shared.
    /// </summary>
    public SavableWindowArrangement(IWindowArrangement otherArrangement)
    {
      Canvas = otherArrangement.Canvas;
      _windowCompounds = new List<WindowCompound>();
      foreach (var compound in otherArrangement.WindowCompounds)
      {
        _windowCompounds.Add(compound.Clone());
      }
    }

    /// <summary>
    /// Creates one compound per window, with empty parameters.
    /// </summary>
    public SavableWindowArrangement(IEnumerable<IWindow> windows)
    {
      _windowCompounds = new List<WindowCompound>();
      foreach (var window in windows)
      {
        var compound = new WindowCompound();
        compound.Window = window;
        _windowCompounds.Add(compound);
      }
    }

    public SavableWindowArrangement()
    {
      _windowCompounds = new List<WindowCompound>();
    }

    public IEnumerable<WindowCompound> WindowCompounds
    {
      get { return _windowCompounds.AsEnumerable(); }
    }

    /// <summary>
    /// A window gets at most one compound. A null parameters argument keeps the existing
    /// parameters, while a non-null one replaces the compound's dictionary with the caller's
    /// dictionary object.
    /// </summary>
    public void Add(IWindow window, IDictionary<String, String> parameters)
    {
      var compound = _windowCompounds.GetCompoundByWindow(window);
      if (compound == null)
      {
        compound = new WindowCompound();
        compound.Window = window;
        _windowCompounds.Add(compound);
      }

      if (parameters != null)
        compound.WindowParameters = parameters;
    }

    public void Add(IWindow window)
    {
      Add(window, null);
    }

    /// <summary>
    /// Removing a window that has no compound here does nothing.
    /// </summary>
    public void Remove(IWindow window)
    {
      var compound = _windowCompounds.GetCompoundByWindow(window);
      if (compound != null)
      {
        _windowCompounds.Remove(compound);
      }
    }

    public void ShowWindows()
    {
      foreach (var windowCompound in _windowCompounds)
      {
        windowCompound.Show();
      }
    }

    public void SaveTo(IUntisSettings settings, string sectionPrefix)
    {
      // 1. Check for section prefix.
      if ((sectionPrefix.Length > 0) && (sectionPrefix.Last() != '.'))
        sectionPrefix = sectionPrefix + '.';

      var windowNames = new List<String>();
      foreach (var compound in _windowCompounds)
      {
        // Window names become section names, so a prefix "Arr.Desk." and a window named "Editor"
        // give the section "Arr.Desk.Editor".
        var windowSection = sectionPrefix + compound.WindowName;
        windowNames.Add(compound.WindowName);

        var windowBounds = compound.Window.Bounds;

        // Type.ToString gives the same string that CreateWindowFromTypeName compares against, so
        // CreateFrom can recreate a window that is not registered.
        settings.WriteOption(windowSection, "Type", compound.Window.GetType().ToString());
        settings.WriteOption(windowSection, "Left", windowBounds.Left);
        settings.WriteOption(windowSection, "Top", windowBounds.Top);
        settings.WriteOption(windowSection, "Width", windowBounds.Width);
        settings.WriteOption(windowSection, "Height", windowBounds.Height);

        var parametersSection = windowSection + ".Parameters";
        foreach (var parameter in compound.WindowParameters)
        {
          settings.WriteOption(parametersSection, parameter.Key, parameter.Value);
        }
      }

      var arrangementSection = sectionPrefix + _propertiesSubsection;
      // The name list is what CreateFrom iterates; a window section that is not listed here is not
      // loaded.
      settings.WriteArrayOption<String>(arrangementSection, _windowsOption, windowNames);

    }

  }
}
