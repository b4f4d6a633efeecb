/*
 * A DateRange whose Clone returns a new DefaultDateRange built from this range's Min and Max, so a
 * clone keeps this subtype and the copy has its own bounds.
 */
using System;

namespace SciChart.Data.Model.DefaultRanges
{
    internal class DefaultDateRange : DateRange, ICloneableRange
    {
        public DefaultDateRange()
        {
        }

        public DefaultDateRange(DateRange range)
            : base(range.Min, range.Max)
        {
        }

        public DefaultDateRange(DateTime min, DateTime max)
            : base(min, max)
        {
        }

        public override object Clone()
        {
            return new DefaultDateRange(this);
        }
    }
}
