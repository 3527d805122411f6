namespace Fenmelor.Window
{
    /// <summary>
    /// A fixed size in pixels that does not depend on the container.
    /// </summary>
    public class PixelSize : ISize, System.ICloneable
    {
        public int Pixels
        {
            get;
            private set;
        }

        public PixelSize(int pixels)
        {
            Pixels = pixels;
        }

        /// <summary>
        /// This method will always return the absolute size no matter what you pass as parameter.
        /// </summary>
        /// <param name="containerSize"></param>
        /// <returns></returns>
        public int GetPixels(int containerSize)
        {
            return Pixels;
        }

        public PixelSize Clone()
        {
            return new PixelSize(Pixels);
        }

        object System.ICloneable.Clone()
        {
            return Clone();
        }

        ISize ISize.Clone()
        {
            return Clone();
        }
    }
}
