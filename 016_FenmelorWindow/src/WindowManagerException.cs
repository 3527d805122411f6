/*
 * Exception carrying only a message, which WindowManager throws for duplicate names, unknown links
 * or windows, and missing templates.
 */
using System;

namespace Fenmelor.Window
{    
    public sealed class WindowManagerException : Exception
    {
        public WindowManagerException(string message)
            : base(message)
        {
        }
    }
}
