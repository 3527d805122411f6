/*
 * Describes a named layout: a root area tree, conditions that must hold on the main frame canvas,
 * and a fallback template used when one of them fails. CreateWindowArrangement clones the tree and
 * binds each leaf's window compound to the window manager's window of the same name. It returns
 * the result together with the layouter and canvas.
 */
using System.Collections.Generic;
using System.Linq;

namespace Fenmelor.Window
{
    public class Template
    {
        public Template()
        {
            Conditions = new List<TemplateCondition>();
        }

        public string FallbackTemplateName
        {
            get;
            set;
        }

        public List<TemplateCondition> Conditions
        {
            get;
            protected set;
        }

        public RootArea RootArea
        {
            get;
            set;
        }

        /// <summary>
        /// Creates a window arrangement from this (see "template") to work with in the WindowManager.
        /// </summary>
        /// <param name="layouter"></param>
        /// <returns></returns>
        public virtual IWindowArrangement CreateWindowArrangement(ILayouter layouter, WindowManager windowManager)
        {
            // Conditions are always checked against the main frame canvas.
            WindowCanvas canvas = WindowCanvas.MainFrame;

            foreach (var condition in Conditions)
            {
                // The first failing condition hands off completely to the fallback template, which
                // checks its own conditions and may fall back further.
                if (!condition.IsMet(layouter, windowManager, canvas))
                {
                    if (FallbackTemplateName == "")
                    {
                        throw new WindowManagerException($"A condition in template '{Name}' failed but a fallback tempalte is not specified.");
                    }
                    var fallbackTemplate = windowManager.GetTemplate(FallbackTemplateName);
                    return fallbackTemplate.CreateWindowArrangement(layouter, windowManager);
                }
            }

            var layout = new LayoutWindowArrangement();
            // Clone the RootArea because we dont want to set window compounds in our original template
            layout.RootArea = (RootArea)RootArea.Clone();
            layout.Layouter = layouter;
            layout.Canvas = canvas;

            // Only leaf areas, those without children, are checked for a window compound.
            var bottommostAreas = layout.RootArea.Where(area => area.ChildAreas.Count == 0).ToList();
            foreach (var bottommostArea in bottommostAreas)
            {
                if (bottommostArea.WindowCompound != null)
                {
                    // Every named window must already be known to the manager, otherwise building
                    // the arrangement fails.
                    if (windowManager.ContainsWindow(bottommostArea.WindowCompound.WindowName))
                    {
                        bottommostArea.WindowCompound.Window = windowManager.GetWindow(bottommostArea.WindowCompound.WindowName);
                    }
                    else
                    {
                        throw new WindowManagerException($"Window '{bottommostArea.WindowCompound.WindowName}' was not found. Creating window arrangement from template '{Name}' failed");
                    }
                }
            }

            return layout;
        }

        public string Name
        {
            get;
            set;
        }
    }
}
