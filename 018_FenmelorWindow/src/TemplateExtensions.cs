/*
 * Name-based lookups over collections of templates, built on a projection of their names.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Collections;
namespace Fenmelor.Window
{
    public static class TemplateExtensions
    {
        public static IEnumerable<string> GetNames(this IEnumerable<Template> templates)
        {
            return templates.Select(t => t.Name);
        }

        public static bool Contains(this IEnumerable<Template> templates, string name)
        {
            // Uses the default string equality, so names are case-sensitive.
            return GetNames(templates).Contains(name);
        }

        public static Template GetTemplateByName(this IEnumerable<Template> templates, string name)
        {
            // With duplicate names the first in enumeration order wins. A missing name throws
            // KeyNotFoundException rather than returning null.
            Template template = templates.Where(t => t.Name == name).FirstOrDefault();
            if (template == null)
            {
                throw new KeyNotFoundException(String.Format("No template with the name '{0}' found in the collection.", name));
            }
            return template;
        }
    }
}
