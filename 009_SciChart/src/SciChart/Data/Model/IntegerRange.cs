/*
 * An int range whose Diff, zero test and growth use int bounds, with double inputs cut to int by
 * truncation toward zero. SetMinMax and GrowBy change this instance through SetMinMaxInternal, so
 * each raises at most one PropertyChanged, and both return this instance.
 */
using System;

namespace SciChart.Data.Model
{
    /// <summary>
    /// Represents a range between Min and Max of int values
    /// </summary>
    public class IntegerRange : Range<int>
    {
        public IntegerRange()
        {
        }

        public IntegerRange(int min, int max) : base(min, max)
        {
        }

        public override int Diff
        {
            get { return (int)(Max - Min); }
        }

        public override bool IsZero
        {
            get { return Max <= Min; }
        }

        public override object Clone()
        {
            return new IntegerRange(Min, Max);
        }

        public override DoubleRange AsDoubleRange()
        {
            return new DoubleRange(Min, Max);
        }

        public override IRange<int> SetMinMax(double min, double max)
        {
            SetMinMaxInternal((int)min, (int)max);
            return this;
        }

        public override IRange<int> GrowBy(double minFraction, double maxFraction)
        {
            // Diff is taken in double so that Max - Min cannot overflow int. For example, Min 0
            // and Max 10 with fractions 0.1 and 0.2 give a diff of 10, so the new bounds are -1
            // and 12.
            double diff = (double)Max - Min;
            SetMinMaxInternal((int)(Min - diff * minFraction), (int)(Max + diff * maxFraction));
            return this;
        }
    }
}
