/*
 * Holds a range of long values, truncating the double bounds it is given toward zero.
 */
using System;

namespace SciChart.Data.Model
{
    /// <summary>
    /// Represents a range between Min and Max of long values
    /// </summary>
    public class Int64Range : Range<long>
    {
        public Int64Range()
        {
        }

        public Int64Range(long min, long max) : base(min, max)
        {
        }

        public override long Diff
        {
            get { return (long)(Max - Min); }
        }

        public override bool IsZero
        {
            get { return Max <= Min; }
        }

        public override object Clone()
        {
            return new Int64Range(Min, Max);
        }

        public override DoubleRange AsDoubleRange()
        {
            // Values larger in size than 2^53 lose precision as doubles.
            return new DoubleRange(Min, Max);
        }

        public override IRange<long> SetMinMax(double min, double max)
        {
            // Truncation toward zero turns 2.9 into 2 and -2.9 into -2.
            SetMinMaxInternal((long)min, (long)max);
            return this;
        }

        public override IRange<long> GrowBy(double minFraction, double maxFraction)
        {
            // The width is taken in double, so a span wider than long can hold does not overflow;
            // the grown bounds are truncated back to long.
            double diff = (double)Max - Min;
            SetMinMaxInternal((long)(Min - diff * minFraction), (long)(Max + diff * maxFraction));
            return this;
        }
    }
}
