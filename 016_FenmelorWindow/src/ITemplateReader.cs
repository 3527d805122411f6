using System.Collections.Generic;

namespace Fenmelor.Window
{
    /// <summary>
    /// Defines a template loader and deserializer.
    /// </summary>
    public interface ITemplateReader
    {
        /// <summary>
        /// Loads a string and deserializes all present templates.
        /// </summary>
        List<Template> LoadString(string data);

        /// <summary>
        /// Loads a file from a file URI.
        /// </summary>
        List<Template> Load(string fileURI);
    }
}
