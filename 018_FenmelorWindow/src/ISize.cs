/*
 * A size that converts to pixels relative to a given container size, with a typed Clone.
 */
using System;

namespace Fenmelor.Window
{
    public interface ISize : ICloneable
    {
        int GetPixels(int containerSize);
        new ISize Clone();
    }
}
