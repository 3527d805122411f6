/*
 * A size given as a share of a container and turned into pixels on request. The percentage must
 * lie between 0 and 100 inclusive.
 */
using System;
namespace Fenmelor.Window
{
    public class PercentageSize : ISize, System.ICloneable
    {
        protected float _percentage;
        public PercentageSize(float percentage)
        {
            if (percentage < 0 || percentage > 100)
            {
                throw new ArgumentException(String.Format("Illegal percentage argument: {0}. Choose somthing between 0 and 100.", percentage));
            }
            _percentage = percentage;
        }

        public int GetPixels(int containerSize)
        {
            float divident = (float)containerSize;
            // The result is truncated: 33% of 250 is 82.5, which gives 82.
            return (int)((divident / 100.0f) * _percentage);
        }

        public PercentageSize Clone()
        {
            return new PercentageSize(_percentage);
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
