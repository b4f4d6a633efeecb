/*
 * A DoubleRange whose Clone goes through the copy constructor, returning a new DefaultDoubleRange
 * with the same Min and Max, so clones keep this subtype.
 */
namespace SciChart.Data.Model.DefaultRanges
{
    internal class DefaultDoubleRange : DoubleRange, ICloneableRange
    {
        public DefaultDoubleRange()
        {
        }

        public DefaultDoubleRange(DoubleRange range)
            : base(range.Min, range.Max)
        {
        }

        public DefaultDoubleRange(double min, double max)
            : base(min, max)
        {
        }

        public override object Clone()
        {
            return new DefaultDoubleRange(this);
        }
    }
}
