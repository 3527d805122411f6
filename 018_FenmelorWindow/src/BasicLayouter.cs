/*
 * Lays out a tree of window areas in pixels on a canvas. CalcAreaBounds sizes the root area from
 * the canvas region and then places the children by their template sizes. AfterShow runs once the
 * windows exist and does three steps in order: it clamps each window to its min and max, shrinks
 * every area to wrap its windows and packs the areas again, then stretches the root back out to
 * the canvas where the template asks for it. CalcChildAreaBounds is the shared packing step. The
 * Resize overloads scale an area and pass the change down through its children, keeping each child
 * within its maximum.
 */
using Fenmelor.FrameworkExtensions.Collections.Generic;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Fenmelor.Window
{
    public class BasicLayouter : ILayouter
    {
        public void CalcAreaBounds(RootArea rootArea)
        {
            // Every template size is measured against the canvas region, so layout cannot start
            // without a canvas.
            if (rootArea.Canvas == null)
            {
                throw new LayouterException("The RootArea has no canvas set.");
            }
            Rectangle region = rootArea.Canvas.Region;
            // starting point
            int top = region.Top;
            int left = region.Left;
            // find width and max height
            int width = region.Width;
            int height = region.Height;
            // A null template size leaves the root covering the whole canvas in that dimension. A
            // percentage is taken of the canvas size, so 50% of a region 1200 wide gives 600.
            if (rootArea.TemplateWidth != null)
            {
                width = rootArea.TemplateWidth.GetPixels(width);
            }
            if (rootArea.TemplateHeight != null)
            {
                height = rootArea.TemplateHeight.GetPixels(height);
            }
            rootArea.Bounds = new Rectangle(left, top, width, height);

            // Passing true makes every child take its size from its template again instead of
            // keeping its current bounds.
            CalcChildAreaBounds(rootArea, true);

        }

        public void BeforeShowWindow(WindowCompound compound)
        {
        }

        public void AfterShowWindow(WindowCompound compound)
        {
            // Only compounds flagged for it are asked to resize; the window itself decides what
            // its optimal size is.
            if (compound.ResizeToOptimal)
            {
                compound.Window.ResizeToOptimal();
            }
        }

        /// <summary>
        /// The order matters. Windows must have their final clamped sizes before areas are wrapped
        /// around them, and the stretch must start from the wrapped sizes because it only ever
        /// grows the root.
        /// </summary>
        public void AfterShow(RootArea rootArea)
        {
            CorrectWindowSizeViolations(rootArea);
            CosyUpChildWindows(rootArea);
            StretchLayoutToCanvas(rootArea);
        }

        /// <summary>
        /// Places children one after another along the parent's stacking direction, starting at the
        /// parent's left or top edge. With resize true each child fills the parent across that
        /// direction and takes its share along it from its template. With resize false only
        /// positions change. Example: a horizontal parent at x 10 and 400 wide, with children of
        /// 25% and 75%, gives widths 100 and 300 at x 10 and 110. A stacking value that is neither
        /// horizontal nor vertical leaves the children untouched.
        /// </summary>
        protected void CalcChildAreaBounds(WindowArea parentArea, bool resize)
        {
            int x, y, width, height, sizeSumSoFar;
            if (parentArea.ChildStacking == WindowArea.ChildStackingOption.Horizontal)
            {
                y = parentArea.Bounds.Top;
                sizeSumSoFar = parentArea.Bounds.Left;
                foreach (ChildArea childArea in parentArea.ChildAreas)
                {
                    if (resize)
                    {
                        width = childArea.TemplateSize.GetPixels(parentArea.Bounds.Width);
                        height = parentArea.Bounds.Height;
                    }
                    else
                    {
                        width = childArea.Bounds.Width;
                        height = childArea.Bounds.Height;
                    }
                    // Each child starts where the previous one ended, so any gap or overlap can
                    // only come from the widths themselves.
                    x = sizeSumSoFar;
                    childArea.Bounds = new Rectangle(x, y, width, height);
                    // Recursing right after Bounds is set lets the grandchildren use this child's
                    // new bounds.
                    CalcChildAreaBounds(childArea, resize);
                    sizeSumSoFar += width;
                }
            }
            else if (parentArea.ChildStacking == WindowArea.ChildStackingOption.Vertical)
            {
                x = parentArea.Bounds.Left;
                sizeSumSoFar = parentArea.Bounds.Top;
                foreach (ChildArea childArea in parentArea.ChildAreas)
                {
                    if (resize)
                    {
                        width = parentArea.Bounds.Width;
                        height = childArea.TemplateSize.GetPixels(parentArea.Bounds.Height);
                    }
                    else
                    {
                        width = childArea.Bounds.Width;
                        height = childArea.Bounds.Height;
                    }
                    y = sizeSumSoFar;
                    childArea.Bounds = new Rectangle(x, y, width, height);
                    CalcChildAreaBounds(childArea, resize);
                    sizeSumSoFar += height;
                }
            }
        }

        /// <summary>
        /// Shrink-wraps the area tree around the windows, then packs it with resize false. That
        /// keeps the wrapped sizes and only recomputes positions.
        /// </summary>
        protected void CosyUpChildWindows(RootArea rootArea)
        {
            ResizeAreasToWindowBounds(rootArea);
            CalcChildAreaBounds(rootArea, false);
        }

        /// <summary>
        /// Resizes all WindowAreas to the size of the windows they contain. See <see cref="CosyUpChildWindows(RootArea)"/>.
        /// </summary>
        /// <param name="parentArea"></param>
        protected void ResizeAreasToWindowBounds(WindowArea parentArea)
        {
            // A leaf area copies the window's bounds, location included. The later
            // CalcChildAreaBounds pass moves it back into place.
            if (parentArea.WindowCompound != null)
            {
                // the bottommost area, should have no child areas, ever... this condition is kind of a garantuee for this.
                parentArea.Bounds = parentArea.WindowCompound.Window.Bounds;
            }
            else // -> this area has child areas
            {
                // Children are handled first, so their bounds already match their windows when
                // they are summed below.
                parentArea.ChildAreas.ForEach(area => ResizeAreasToWindowBounds(area));
                int sizeSum = 0;
                int maxSize = 0;
                if (parentArea.ChildStacking == WindowArea.ChildStackingOption.Horizontal)
                {
                    // An area with neither children nor a window keeps its height and takes its
                    // minimum width. It returns before Bounds is rebuilt below.
                    if (parentArea.ChildAreas.Count == 0)
                    {
                        var temp = parentArea.Size;
                        temp.Width = parentArea.WidthMin;
                        parentArea.Size = temp;
                        return;
                    }
                    // With horizontal stacking, the width is the sum of the child widths and the
                    // height is the tallest child. For example, children of 200x100 and 300x150
                    // give 500x150.
                    sizeSum = parentArea.ChildAreas.Sum(area => area.Bounds.Width);
                    maxSize = parentArea.ChildAreas.Max(area => area.Bounds.Height);
                    foreach (ChildArea childArea in parentArea.ChildAreas)
                    {
                        // Each child gets exactly the tallest height. Only that child's own
                        // descendants are limited by their maximums during this resize.
                        Resize(childArea, maxSize, DimensionEnum.Vertical);
                    }
                }
                else if (parentArea.ChildStacking == WindowArea.ChildStackingOption.Vertical)
                {
                    if (parentArea.ChildAreas.Count == 0)
                    {
                        var temp = parentArea.Size;
                        temp.Height = parentArea.HeightMin;
                        parentArea.Size = temp;
                        return;
                    }
                    // Here sizeSum holds the widest child's width and maxSize the summed heights,
                    // matching the order of the Size built below. Every child is then stretched to
                    // that common width.
                    sizeSum = parentArea.ChildAreas.Max(area => area.Bounds.Width);
                    maxSize = parentArea.ChildAreas.Sum(area => area.Bounds.Height);
                    foreach (ChildArea childArea in parentArea.ChildAreas)
                    {
                        Resize(childArea, sizeSum, DimensionEnum.Horizontal);
                    }
                }
                Size newSize = new Size(sizeSum, maxSize);
                // The location is kept and only the size changes.
                parentArea.Bounds = new Rectangle(parentArea.Bounds.Location, newSize);
            }
        }

        /// <summary>
        /// Clamps each window's size between its compound's limits. Limits are read with
        /// GetPixels(0), so a pixel limit gives its absolute value and a percentage limit gives 0.
        /// The minimum is applied before the maximum, so when they conflict the maximum wins: a
        /// window 80 wide with min 100px and max 90px goes to 100 and then to 90.
        /// </summary>
        protected void CorrectWindowSizeViolations(WindowArea parentArea)
        {
            foreach (var windowCompound in parentArea.WindowCompounds)
            {
                var newSize = windowCompound.Window.Size;
                if (windowCompound.WidthMin != null && newSize.Width < windowCompound.WidthMin.GetPixels(0))
                {
                    newSize.Width = windowCompound.WidthMin.GetPixels(0);
                }
                if (windowCompound.WidthMax != null && newSize.Width > windowCompound.WidthMax.GetPixels(0))
                {
                    newSize.Width = windowCompound.WidthMax.GetPixels(0);
                }
                if (windowCompound.HeightMin != null && newSize.Height < windowCompound.HeightMin.GetPixels(0))
                {
                    newSize.Height = windowCompound.HeightMin.GetPixels(0);
                }
                if (windowCompound.HeightMax != null && newSize.Height > windowCompound.HeightMax.GetPixels(0))
                {
                    newSize.Height = windowCompound.HeightMax.GetPixels(0);
                }
                // The window size is assigned only when a limit changed it.
                if (!newSize.Equals(windowCompound.Window.Size))
                {
                    windowCompound.Window.Size = newSize;
                }
            }
        }

        /// <summary>
        /// Only grows the layout. The root is stretched to the canvas size in each dimension
        /// flagged in TemplateStretch where it is smaller than the canvas; a larger root is left as
        /// it is. The final pack repositions the children after their sizes change.
        /// </summary>
        protected void StretchLayoutToCanvas(RootArea rootArea)
        {
            if ((rootArea.TemplateStretch & DimensionEnum.Horizontal) != 0)
            {
                if (rootArea.Bounds.Width < rootArea.Canvas.Region.Width)
                {
                    Resize(rootArea, rootArea.Canvas.Region.Width, DimensionEnum.Horizontal);
                }
            }
            if ((rootArea.TemplateStretch & DimensionEnum.Vertical) != 0)
            {
                if (rootArea.Bounds.Height < rootArea.Canvas.Region.Height)
                {
                    Resize(rootArea, rootArea.Canvas.Region.Height, DimensionEnum.Vertical);
                }
            }
            CalcChildAreaBounds(rootArea, false);
        }

        /// <summary>
        /// Resizes an area to the given target size. Apart from the given WindowArea only th children of it are affected.
        /// </summary>
        /// <param name="parentArea">The WindowArea, that should be resized.</param>
        /// <param name="targetSize"></param>
        protected void Resize(WindowArea parentArea, int targetSize, DimensionEnum dimension)
        {
            // Turns an absolute target into a factor of the current size, so a target of 900 on a
            // width of 600 gives 1.5.
            double factor;
            if (dimension == DimensionEnum.Horizontal)
            {
                factor = (double)targetSize / parentArea.Bounds.Width;
            }
            else if (dimension == DimensionEnum.Vertical)
            {
                factor = (double)targetSize / parentArea.Bounds.Height;
            }
            else
            {
                throw new InvalidOperationException("Dimension must either be horizontal or vertical.");
            }
            Resize(parentArea, factor, dimension);
        }

        /// <summary>
        /// Resizes an area by the given factor. Apart from the given WindowArea only th children of it are affected.
        /// </summary>
        /// <param name="parentArea">The WindowArea, that should be resized.</param>
        /// <param name="factor"></param>
        protected void Resize(WindowArea parentArea, double factor, DimensionEnum dimension)
        {
            // The getter, setter and limit lambdas let one recursive routine handle width and
            // height alike. childStacking records which stacking direction runs along the resized
            // dimension.
            Func<WindowArea, double> sizeGetter;
            Action<WindowArea, double> sizeSetter;
            Func<WindowArea, double> maxSizeGetter, minSizeGetter;
            WindowArea.ChildStackingOption childStacking;
            if (dimension == DimensionEnum.Horizontal)
            {
                sizeGetter = area => area.Bounds.Width;
                // The cast truncates, so fractional pixels are dropped at each level.
                sizeSetter = (area, newSize) => area.Bounds = new Rectangle(area.Bounds.X, area.Bounds.Y, (int)newSize, area.Bounds.Height);
                maxSizeGetter = area => area.WidthMax;
                minSizeGetter = area => area.WidthMin;
                childStacking =  WindowArea.ChildStackingOption.Horizontal;
            }
            else if (dimension == DimensionEnum.Vertical)
            {
                sizeGetter = area => area.Bounds.Height;
                sizeSetter = (area, newSize) => area.Bounds = new Rectangle(area.Bounds.X, area.Bounds.Y, area.Bounds.Width, (int)newSize);
                maxSizeGetter = area => area.HeightMax;
                minSizeGetter = area => area.HeightMin;
                childStacking =  WindowArea.ChildStackingOption.Vertical;
            }
            else
            {
                throw new InvalidOperationException("Dimension must either be horizontal or vertical.");
            }
            Resize(parentArea, factor, sizeGetter, sizeSetter, maxSizeGetter, minSizeGetter, childStacking);
        }

        /// <summary>
        /// Sets parentArea to oldSize * factor, then shares the change among its children. The
        /// recursion goes into children only for areas without a WindowCompound.
        /// </summary>
        private void Resize(WindowArea parentArea, double factor, Func<WindowArea, double> sizeGetter, Action<WindowArea, double> sizeSetter,
            Func<WindowArea, double> maxSizeGetter, Func<WindowArea, double> minSizeGetter, WindowArea.ChildStackingOption childStacking)
        {
            double oldSize = sizeGetter(parentArea);
            double newSize = oldSize * factor;
            sizeSetter(parentArea, newSize);

            // the recursive step
            if (parentArea.WindowCompound == null)
            {
                // Children stacked along the resized dimension share the size difference. Each
                // would get an equal share, but children with less headroom than that share are
                // first set to their maximum, and the rest is split evenly among the others.
                // Example: width 300 grows to 600 with three children of 100, one of them with max
                // 150. The share is 100, so the limited child becomes 150. The other two each get
                // (600 − 350) / 2 = 125 more, giving 225, 225 and 150.
                if (parentArea.ChildStacking == childStacking)
                {
                    List<ChildArea> childAreas = parentArea.ChildAreas.ToList();
                    var oldSizeSum = parentArea.ChildAreas.Select(sizeGetter).Sum();
                    var newSizeSum = oldSizeSum * factor;
                    var standardStretch = (newSizeSum - oldSizeSum) / childAreas.Count; // is the standard size that childAreas will be stretched

                    // ToArray takes a snapshot of the matches so childAreas can be changed inside
                    // the loop. A child already above its maximum is also picked here and shrinks
                    // to it.
                    foreach (ChildArea childArea in childAreas.Where(area => maxSizeGetter(area) - sizeGetter(area) < standardStretch).ToArray())
                    {
                        var maxSize = maxSizeGetter(childArea);
                        var currentSize = sizeGetter(childArea);
                        var myFactor = maxSize / currentSize;
                        Resize(childArea, myFactor, sizeGetter, sizeSetter, maxSizeGetter, minSizeGetter, childStacking);
                        childAreas.Remove(childArea);
                    }

                    // The sum covers all children again, including those just set to their
                    // maximum, so only the space that remains is split.
                    var sumSoFar = parentArea.ChildAreas.Select(sizeGetter).Sum();
                    standardStretch = (newSizeSum - sumSoFar) / childAreas.Count;
                    foreach (ChildArea childArea in childAreas)
                    {
                        var childOldSize = sizeGetter(childArea);
                        // Each remaining child gets the same absolute amount, not the same ratio.
                        // That amount is turned into a factor for the recursive call.
                        var childNewSize = childOldSize + standardStretch;
                        var childFactor = childNewSize / childOldSize;
                        Resize(childArea, childFactor, sizeGetter, sizeSetter, maxSizeGetter, minSizeGetter, childStacking);
                    }
                }
                else // parent resize was not stacking, stretch and squeeze children proportionally if they need to adapt
                {
                    // Across the stacking direction, each child scales by the parent's factor but
                    // ends no larger than its maximum. A child 200 high with factor 1.5 and max
                    // 250 gets factor 1.25.
                    foreach (ChildArea childArea in parentArea.ChildAreas)
                    {
                        var childOldSize = sizeGetter(childArea);
                        var childNewSize = childOldSize * factor;
                        var childMaxSize = maxSizeGetter(childArea);
                        var childFactor = factor;
                        if (childMaxSize < childNewSize)
                        {
                            childFactor = childMaxSize / childOldSize;
                        }
                        Resize(childArea, childFactor, sizeGetter, sizeSetter, maxSizeGetter, minSizeGetter, childStacking);
                    }
                }
            }
        }
    }
}
