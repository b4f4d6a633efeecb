/*
 * A TimeSpanRange whose Clone passes this range to the copy constructor, returning a new
 * DefaultTimeSpanRange with the same Min and Max, so clones keep this subtype.
 */
using System;

namespace SciChart.Data.Model.DefaultRanges
{
    internal class DefaultTimeSpanRange : TimeSpanRange, ICloneableRange
    {
        public DefaultTimeSpanRange()
        {
        }

        public DefaultTimeSpanRange(TimeSpanRange range)
            : base(range.Min, range.Max)
        {
        }

        public DefaultTimeSpanRange(TimeSpan min, TimeSpan max)
            : base(min, max)
        {
        }

        public override object Clone()
        {
            return new DefaultTimeSpanRange(this);
        }
    }
}
