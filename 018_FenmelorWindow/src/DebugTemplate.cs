/*
 * Registers templates for debugging from a DebugTemplates.xml file beside a given path. Each of
 * them re-reads that file every time it builds an arrangement, so edits take effect without
 * recreating it. LoadDebugTemplates lists every Name element in the file, clears the default
 * window manager's templates and registers one DebugTemplate per name. Each instance copies the
 * root area, conditions and fallback of the template with the same name in the file.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using Fenmelor.FrameworkExtensions.Configuration;

namespace Fenmelor.Window
{
    /// <summary>
    /// A template loaded from a directory for debug purposes that does reload the template on CreateWindowArrangement (which means it need not be recreated after each edit in the xml file).
    /// </summary>
    public class DebugTemplate : Template
    {
        private XmlTemplateReader _reader;
        private string _path;

        public static void LoadDebugTemplatesFromAppFolder()
        {
            LoadDebugTemplates(UntisSettings.ApplicationFolder);
        }

        public static void LoadDebugTemplates(string path)
        {
            // Keeps everything up to the last path separator, so a path without one cannot be used.
            var templateDir = Regex.Match(path, @".*[\\/]");
            if (!templateDir.Success)
            {
                throw new WindowManagerException("Couldn't determine path.");
            }


            // For "app/bin/program" the match is "app/bin/", giving "app/bin/DebugTemplates.xml".
            var tempPath = templateDir.Groups[0].Value + "DebugTemplates.xml";

            // Without the file nothing changes, because the registered templates are only flushed
            // after the file has been read.
            if (!File.Exists(tempPath)) return;

            XmlDocument temp = new XmlDocument();
            // A null resolver stops the document from fetching external resources such as DTDs.
            temp.XmlResolver = null;
            temp.LoadXml(File.ReadAllText(tempPath));
            // Every Name element anywhere in the document counts, whatever its parent.
            XmlNodeList tempList = temp.GetElementsByTagName("Name");

            WindowManager.DefaultWindowManager.FlushTemplates();

            foreach (XmlNode node in tempList)
            {
                var myDebugName = node.InnerText;
                var debugTemplate = new DebugTemplate(tempPath, myDebugName);
                WindowManager.DefaultWindowManager.RegisterTemplate(debugTemplate);
            }
        }

        public DebugTemplate(string path, string name)
        {
            _reader = new XmlTemplateReader();
            _path = path;
            Name = name;
            ReloadTemplate();
        }

        public override IWindowArrangement CreateWindowArrangement(ILayouter layouter, WindowManager windowManager)
        {
            ReloadTemplate();
            return base.CreateWindowArrangement(layouter, windowManager);
        }

        protected void ReloadTemplate()
        {
            try
            {
                var templates = _reader.Load(_path);
                foreach (var template in templates)
                {
                    // The first template in the file with a matching name is used.
                    if (template.Name == Name)
                    {
                        this.RootArea = template.RootArea;
                        this.Conditions = template.Conditions;
                        this.FallbackTemplateName = template.FallbackTemplateName;
                        return;
                    }
                }
                throw new WindowManagerException(String.Format("Template {0} is suddenly missing.", Name));
            }
            catch (Exception)
            {
            }
        }
    }
}
