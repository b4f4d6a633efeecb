/*
 * Holds a range of int indices, rounding or truncating the double bounds it is given to whole
 * indices.
 */
using System;

namespace SciChart.Data.Model
{
    /// <summary>
    /// Represents an inclusive range of integer indices, Min to Max.
    /// </summary>
    public class IndexRange : Range<int>
    {
        public IndexRange()
        {
        }

        public IndexRange(int min, int max) : base(min, max)
        {
        }

        /// <summary>
        /// Diff counts steps, not items: 3..7 gives 4, though it spans five indices.
        /// </summary>
        public override int Diff
        {
            get { return Max - Min; }
        }

        public override bool IsZero
        {
            get { return Max <= Min; }
        }

        public override object Clone()
        {
            return new IndexRange(Min, Max);
        }

        public override DoubleRange AsDoubleRange()
        {
            return new DoubleRange(Min, Max);
        }

        /// <summary>
        /// Rounds the bounds to the nearest indices.
        /// </summary>
        public override IRange<int> SetMinMax(double min, double max)
        {
            // Math.Round rounds halves to even here, so 2.5 becomes 2 and 3.5 becomes 4.
            SetMinMaxInternal((int)Math.Round(min), (int)Math.Round(max));
            return this;
        }

        public override IRange<int> GrowBy(double minFraction, double maxFraction)
        {
            double diff = Max - Min;
            // The casts truncate toward zero: 0..10 grown by 0.15 on each side gives -1..11.
            SetMinMaxInternal((int)(Min - diff * minFraction), (int)(Max + diff * maxFraction));
            return this;
        }
    }
}
