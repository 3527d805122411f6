/*
 * Declares saving, listing, loading and removing window arrangements. The listing returns only
 * names, and loading and removing go by name.
 */
using System;
using System.Collections.Generic;

namespace Fenmelor.Services.Environment
{
    public interface IWindowService
    {
        WindowArrangementInfo GetWindowArrangement(string name);
        IEnumerable<string> GetAllWindowArrangements();
        void SaveWindowArrangement(WindowArrangementInfo arrangement);
        void RemoveWindowArrangement(string name);
    }
}
