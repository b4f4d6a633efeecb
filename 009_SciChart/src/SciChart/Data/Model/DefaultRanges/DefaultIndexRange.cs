/*
 * An IndexRange whose Clone goes through the copy constructor, returning a new DefaultIndexRange
 * with the same Min and Max, so clones keep this subtype.
 */
namespace SciChart.Data.Model.DefaultRanges
{
    internal class DefaultIndexRange : IndexRange, ICloneableRange
    {
        public DefaultIndexRange()
        {
        }

        public DefaultIndexRange(IndexRange range)
            : base(range.Min, range.Max)
        {
        }

        public DefaultIndexRange(int min, int max)
            : base(min, max)
        {
        }

        public override object Clone()
        {
            return new DefaultIndexRange(this);
        }
    }
}
