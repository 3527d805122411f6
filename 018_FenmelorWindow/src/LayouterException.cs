/*
 * Error type for layout failures, such as a root area with no canvas.
 */
using System;

namespace Fenmelor.Window
{
    public class LayouterException : Exception
    {
        public LayouterException(string message)
            : base(message)
        {

        }
    }
}
