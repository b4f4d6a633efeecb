using System;
using SciChart.Core.Extensions;

namespace SciChart.Data.Model
{
    /// <summary>
    /// Represents a range between Min and Max of double values
    /// </summary>
    public class DoubleRange : Range<double>
    {
        public DoubleRange()
        {
        }

        public DoubleRange(double min, double max) : base(min, max)
        {
        }

        /// <summary>
        /// A range with NaN bounds, which reports IsDefined false.
        /// </summary>
        public static DoubleRange UndefinedRange
        {
            get { return new DoubleRange(double.NaN, double.NaN); }
        }

        public override double Diff
        {
            get { return Max - Min; }
        }

        public override bool IsZero
        {
            get { return Max <= Min; }
        }

        public override object Clone()
        {
            return new DoubleRange(Min, Max);
        }

        public override DoubleRange AsDoubleRange()
        {
            return this;
        }

        public override IRange<double> SetMinMax(double min, double max)
        {
            SetMinMaxInternal(min, max);
            return this;
        }

        /// <summary>
        /// Grows the range by the fractions of its width: 0.1 on each side makes 0..10 into -1..11.
        /// A range of no width grows by the fractions of its own value.
        /// </summary>
        public override IRange<double> GrowBy(double minFraction, double maxFraction)
        {
            double min = Min;
            double max = Max;
            if (!min.IsDefined() || !max.IsDefined())
            {
                return this;
            }

            double diff = max - min;
            if (diff == 0)
            {
                max = max + max * maxFraction;
                min = min - min * minFraction;
            }
            else
            {
                max = max + diff * maxFraction;
                min = min - diff * minFraction;
            }

            if (min > max)
            {
                var swap = min;
                min = max;
                max = swap;
            }

            SetMinMaxInternal(min, max);
            return this;
        }
    }
}
