/*
 * Holds a float range for the shared Range base: bounds arrive as doubles and are narrowed to
 * float, and are widened back to double for AsDoubleRange.
 */
using System;

namespace SciChart.Data.Model
{
    /// <summary>
    /// Represents a range between Min and Max of float values
    /// </summary>
    public class FloatRange : Range<float>
    {
        public FloatRange()
        {
        }

        public FloatRange(float min, float max) : base(min, max)
        {
        }

        public override float Diff
        {
            get { return (float)(Max - Min); }
        }

        public override bool IsZero
        {
            get { return Max <= Min; }
        }

        public override object Clone()
        {
            return new FloatRange(Min, Max);
        }

        public override DoubleRange AsDoubleRange()
        {
            return new DoubleRange(Min, Max);
        }

        public override IRange<float> SetMinMax(double min, double max)
        {
            // Narrowing to float keeps only about seven significant digits.
            SetMinMaxInternal((float)min, (float)max);
            return this;
        }

        public override IRange<float> GrowBy(double minFraction, double maxFraction)
        {
            // The width is taken in double; 0..10 grown by 0.1 on each side becomes -1..11, and a
            // range of no width stays as it is.
            double diff = (double)Max - Min;
            SetMinMaxInternal((float)(Min - diff * minFraction), (float)(Max + diff * maxFraction));
            return this;
        }
    }
}
