/*
 * Loads lists of templates either from a string or from a file URI.
 */
using System;
using System.Collections.Generic;

namespace Fenmelor.Window
{
    public interface ITemplateReader
    {
        List<Template> LoadString(String data);
        List<Template> Load(String fileURI);
    }
}
