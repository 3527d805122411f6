using System;

namespace Fenmelor.Window
{
    /// <summary>
    /// Represents a size that can be calculated into pixel arrangements.
    /// </summary>
    public interface ISize : ICloneable
    {
        /// <summary>
        /// Calculates the size to pixels.
        /// </summary>
        /// <param name="containerSize">the size of the parent container (must be more than 0)</param>
        /// <returns>the number of pixels (at least 0)</returns>
        int GetPixels(int containerSize);

        /// <summary>
        /// Clones this size object
        /// </summary>
        ISize Clone();
    }
}
