using Fenmelor.Services.Environment;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Fenmelor.Window
{
    /// <summary>
    /// Process-wide registry of windows, link names and templates. Saved arrangements go through
    /// Service, which must be set before any arrangement method is called.
    /// </summary>
    public sealed class WindowManager
    {
        #region Singleton

        static WindowManager _defaultWindowManager;

        WindowManager()
        {
            // The collections are created before AddEmbeddedTemplates, because RegisterTemplate
            // reads _templates.
            _templates = new List<Template>();
            _windows = new List<IWindow>();
            _links = new Dictionary<string, string>();

            // If the embedded templates hold a duplicate name, this constructor throws and Default
            // stays null, so the next access tries again.
            AddEmbeddedTemplates();
        }

        public static WindowManager Default
        {
            get
            {
                // Lazy creation with no locking; the first read of Default also parses the
                // embedded templates.
                if (_defaultWindowManager == null)
                {
                    _defaultWindowManager = new WindowManager();
                }

                return _defaultWindowManager;
            }
        }

        public static WindowManager DefaultWindowManager => Default;

        #endregion

        #region Windows

        List<IWindow> _windows;

        /// <summary>
        /// Gets the list of all registered Windows.
        /// </summary>
        public IEnumerable<IWindow> Windows
        {
            get { return _windows; }
        }

        /// <summary>
        /// Registers a Window to the Window Manager.
        /// Window names must be unique and not blank.
        /// </summary>
        public void RegisterWindow(IWindow window)
        {
            // Only the empty string is rejected here; other names go on to the uniqueness check.
            if (window.Name == "")
            {
                throw new ArgumentException("A blank window name is not allowed.");
            }

            // Registering the same instance again is a no-op; a different instance with a taken
            // name throws.
            if (!_windows.Contains(window))
            {
                if (_windows.Contains(window.Name))
                {
                    throw new WindowManagerException("Another window with that name is already registered. " +
                                                     "Window names must be unique.");
                }
                else
                {
                    _windows.Add(window);
                }
            }
        }

        /// <summary>
        /// Gets a window by its name.
        /// </summary>
        /// <exception cref="WindowManagerException">thrown if no window found</exception>
        public IWindow GetWindow(string name)
        {
            try
            {
                // Links are checked first, so a link name resolves to its target window.
                if (_links.ContainsKey(name))
                {
                    // name refers to a link.
                    string linkdest = _links[name];

                    return _windows.GetWindowByName(linkdest);
                }
                else
                {
                    return _windows.GetWindowByName(name);
                }
            }
            catch (KeyNotFoundException)
            {
                // A KeyNotFoundException from the lookup surfaces to callers as
                // WindowManagerException, which carries the requested name.
                throw new WindowManagerException(String.Format("Window {0} not found.", name));
            }
        }

        public bool HasWindow(string name)
        {
            // check for windows.
            if (_windows.Contains(name))
            {
                return true;
            }

            // check for links.
            if (_links.ContainsKey(name))
            {
                return true;
            }

            // no Window found = false
            return false;
        }

        public bool ContainsWindow(string name) => HasWindow(name);

        /// <summary>
        /// Gets all windows that match a pattern.
        /// </summary>
        public IEnumerable<IWindow> GetWindowsByPattern(string pattern)
        {
            // The query is deferred, so the regex runs (and an invalid pattern throws) only when
            // the result is enumerated, against the windows registered at that time.
            return from window in _windows 
                   where Regex.IsMatch(window.Name, pattern) 
                   select window;
        }

        /// <summary>
        /// Closes all current windows and free up their memory.
        /// </summary>
        public void FlushWindows()
        {
            // Each window is closed before it is disposed. Links are cleared too, since they would
            // otherwise point at names that no longer exist.
            foreach(var window in _windows)
            {
                window.Close();
                window.Dispose();
            }
            _windows.Clear();
            _links.Clear();
        }
        #endregion

        #region Links

        Dictionary<string, string> _links;

        /// <summary>
        /// Gets the list of all available links.
        /// </summary>
        public IEnumerable<string> Links
        {
            get
            {
                return _links.Keys;
            }
        }

        /// <summary>
        /// Sets a link to a windowname.
        /// Links enable us to link to the same window with multiple names; each link has a symbolic link name
        /// which redirects to the window name. Links will always resolve to a window name, never into another link.
        /// </summary>
        public void SetLink(string linkName, string windowName)
        {
            // A link may not shadow a window name, because GetWindow checks links before windows.
            if(_windows.Contains(linkName))
            {
                throw new WindowManagerException("A window with the link name already exists.");
            }

            // The target must be a registered window, so a link never points at another link. An
            // existing link with the same name is overwritten.
            if(!_windows.Contains(windowName))
            {
                throw new WindowManagerException("A window with that name does not exist.");
            }

            _links[linkName] = windowName;
        }

        /// <summary>
        /// Removes a link.
        /// </summary>
        public void RemoveLink(string linkName)
        {
            if(_links.ContainsKey(linkName))
            {
                _links.Remove(linkName);
            }
        }

        #endregion

        #region Create Window from Type name

        /// <summary>
        /// Creates a new instance of the derived type that implements IWindow and matches the 
        /// given type name.
        /// </summary>
        /// <param name="typeName">the type name for the type</param>
        /// <returns>a new IWindow instance of the type or null if type not found</returns>  
        public static IWindow CreateWindowFromTypeName(string typeName)
        {
            // find derived types from IWindow, use LINQ
            Type interfaceType = typeof(IWindow);

            // The query asks every loaded assembly for the type by its namespace-qualified name, for
            // example "Fenmelor.Window.SomeWindow", and runs twice, once for Count() and once for
            // First().
            var derivedTypes =
                from s in AppDomain.CurrentDomain.GetAssemblies().ToList()
                from p in new[] { s.GetType(typeName) }
                where p != null
                where interfaceType.IsAssignableFrom(p)
                where !p.IsInterface
                where p.ToString() == typeName
                select p;

            if (derivedTypes.Count() > 0)
            {
                try
                {
                    // for the first type found, create an instance and return
                    return (IWindow)Activator.CreateInstance(derivedTypes.First());
                }
                catch (MissingMethodException )
                {
                    // if constructor not found, typeName explicitly stated a type which does not make
                    // sense, e.g. abstract types or such. ignore.
                }
            }

            // nothing found, return null
            return null;
        }

        #endregion

        #region Templates

        public Fenmelor.Services.Environment.IWindowService Service { get; set; }

        List<Template> _templates;

        /// <summary>
        /// Gets a list of all registered Templates.
        /// </summary>
        public IEnumerable<Template> Templates
        {
            get
            {
                return _templates;
            }
        }

        /// <summary>
        /// Registers a Template.
        /// </summary>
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
                    throw new WindowManagerException("Another template with that name is already registered. " +
                                                     "Template names must be unique.");
                }
                else
                {
                    _templates.Add(template);
                }
            }
        }

        /// <summary>
        /// Gets a template by its Name.
        /// </summary>
        /// <param name="name">the template name</param>
        /// <returns>the Template with the given name or null of template not found.</returns>
        public Template GetTemplate(string name)
        {
            if(_templates.Contains(name))
            {
                return _templates.GetTemplateByName(name);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Creates a WindowArrangement based on the information within a Template.
        /// </summary>
        /// <param name="templateName">the name of the Template to use.</param>
        /// <param name="layouter">the Layouter for the window arrangement.</param>
        /// <returns>the WindowArrangement</returns>
        public IWindowArrangement CreateWindowArrangement(string templateName, ILayouter layouter)
        {
            // This throws rather than returning null, unlike GetTemplate.
            if(!_templates.Contains(templateName))
            {
                throw new WindowManagerException(String.Format("Template '{0}' not found.", templateName));
            }

            return _templates.GetTemplateByName(templateName).CreateWindowArrangement(layouter, this);
        }

        /// <summary>
        /// Creates a WindowArrangement based on the information within a Template.
        /// Uses a BasicLayouter.
        /// </summary>
        /// <param name="templateName">the name of the template to use</param>
        /// <returns>the WindowArrangement</returns>
        public IWindowArrangement CreateWindowArrangement(string templateName)
        {
            return CreateWindowArrangement(templateName, new BasicLayouter());
        }

        /// <summary>
        /// Deletes all currently registered templates.
        /// </summary>
        public void FlushTemplates()
        {
            _templates.Clear();
        }

        private void AddEmbeddedTemplates()
        {
            var templateReader = new XmlTemplateReader();

            // Each template goes through RegisterTemplate, so blank or duplicate names in the
            // resource throw from the constructor.
            foreach (Template template in templateReader.LoadString(WindowManagerResources.EmbeddedTemplates))
            {
                RegisterTemplate(template);
            }
        }
        #endregion

        #region WindowArrangement

        /// <summary>
        /// Cache of stored arrangement names. It stays null until HasWindowArrangement first loads
        /// the full list from Service.
        /// </summary>
        HashSet<string> _storedWindowArrangements;

        public async Task<IWindowArrangement> GetWindowArrangement(string name)
        {
            // use service
            WindowArrangementInfo info = Service.GetWindowArrangement(name);

            if(info != null)
            {
                // Rebuilds the arrangement against this manager, so the windows it names resolve
                // through this registry.
                return SimpleWindowArrangement.CreateFrom(info, this);
            }

            return null;
        }

        public async Task<bool> HasWindowArrangement(string name)
        {
            if (_storedWindowArrangements == null)
            {
                _storedWindowArrangements = new HashSet<string>();
                _storedWindowArrangements = new HashSet<string>(Service.GetAllWindowArrangements());
            }

            return _storedWindowArrangements.Contains(name);
        }

        public async Task RemoveWindowArrangement(string name)
        {
            // The cache is updated only after the service call completes, so a failed removal
            // leaves the cache unchanged.
            Service.RemoveWindowArrangement(name);
            if (_storedWindowArrangements != null && _storedWindowArrangements.Contains(name))
                _storedWindowArrangements.Remove(name);
        }

        /// <summary>
        /// Saves a window arrangement into external storage.
        /// </summary>
        public async Task SaveWindowArrangement(IWindowArrangement arrangement, string name)
        {
            WindowArrangementInfo info = arrangement.ToInfo(name);
            Service.SaveWindowArrangement(info);

            // Before the cache is loaded, nothing is added; the first load fetches the list from
            // Service and includes this name. Saving a name twice leaves one entry.
            if (_storedWindowArrangements != null)
                _storedWindowArrangements.Add(name);
        }


        #endregion


        /// <summary>
        /// Writes a debug file
        /// </summary>
        public void WriteDebugFile(string path)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("Available windows:" + Environment.NewLine);
            foreach (string windowName in (from w in Windows orderby w.Name select w).GetNames())
            {
                sb.Append("\t");
                sb.Append(windowName);
                sb.Append(Environment.NewLine);
            }

            sb.Append(Environment.NewLine + "Available Links:" + Environment.NewLine);
            foreach (string link in from l in Links orderby l select l)
            {
                // Resolves the link to its target window name. This throws WindowManagerException
                // if the target is no longer registered.
                IWindow window = this.GetWindow(link);

                sb.Append("\t");
                sb.Append(link);
                sb.Append(" -> ");
                sb.Append(window.Name);
                sb.Append(Environment.NewLine);
            }

            sb.Append(Environment.NewLine + "Available Templates:" + Environment.NewLine);
            foreach (string template in (from t in _templates orderby t.Name select t).GetNames())
            {
                sb.Append("\t");
                sb.Append(template);
                sb.Append(Environment.NewLine);
            }

            // Encoding.UTF8 writes a byte order mark, and any existing file at path is replaced.
            File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
        }
    }
}
