/*
 * Holds stripe points, each with X in XValues and a second X coordinate in YValues (exposed again
 * as X1Values). The Y range is stored, not computed, and appending merges values, indexes and the
 * X range from another stripe series.
 */
namespace SciChart.Data.Model
{
    public class StripePointSeries : Point2DSeries
    {
        private DoubleRange yRange = DoubleRange.UndefinedRange;

        private bool isRawPoints;

        /// <summary>
        /// Initializes a new instance of the StripePointSeries class.
        /// </summary>
        public StripePointSeries(int capacity = 0)
            : base(capacity)
        {
        }

        /// <summary>
        /// Initializes a new instance of the StripePointSeries class.
        /// </summary>
        public StripePointSeries(Values<double> xValues, Values<double> x1Values, Values<int> indexes)
            : base(xValues, x1Values, indexes)
        {
        }
        
        public DoubleRange YRange
        {
            get { return yRange; }
            set { yRange = value; }
        }

        /// <summary>
        /// Gets the values of this series (same instance as <see cref="Point2DSeries.YValues"/>)
        /// </summary>
        public Values<double> X1Values
        {
            get { return YValues; }
        }

        public bool IsRawPoints
        {
            get { return isRawPoints; }
            set { isRawPoints = value; }
        }

        public override int Count
        {
            // Count follows Indexes rather than the value buffers; the setter passes the new size
            // to Resize.
            get { return Indexes.Count; }
            set { this.Resize(value); }
        }

        public override DoubleRange GetXRange()
        {
            return XRange;
        }

        public override DoubleRange GetYRange()
        {
            // Returns whatever was last assigned to YRange, undefined until set; the Y values are
            // not scanned.
            return YRange;
        }

        public override void Concat(IPointSeries other, bool fifoMode, double minX)
        {
            // Only another StripePointSeries can be appended; any other series fails this
            // assertion before anything changes.
            ArgumentGuard.Assert(other is StripePointSeries, ResourceStrings.GetString(44968));
            
            YValues.Concat(other.YValues);
            // The X range becomes the union of both ranges rather than being recomputed from the
            // merged values.
            XRange = XRange.Union(other.XRange).AsDoubleRange();
            Indexes.Concat(other.Indexes);
            XValues.Concat(other.XValues);
        }
    }
}
