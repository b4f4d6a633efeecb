/*
 * Holds resampled X, Y and Y1 doubles with source indexes, keeping the Y1 column the same length
 * as the others and giving a Y range that spans both Y columns.
 */
using SciChart.Data.Model;

namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// Resampled points with a second Y value (Y1) beside X and Y, as a band series draws them.
    /// </summary>
    public class XyyPoint2DSeries : Point2DSeries, IXyyPointSeries, IPointSeries
    {
        private readonly Values<double> _y1Values;

        public XyyPoint2DSeries(int capacity = 0)
            : this(new Values<double>(capacity), new Values<double>(capacity), new Values<double>(capacity), new Values<int>(capacity))
        {
        }

        public XyyPoint2DSeries(Values<double> xValues, Values<double> yValues, Values<double> y1Values, Values<int> indexes)
            : base(xValues, yValues, indexes)
        {
            _y1Values = y1Values;
        }

        public Values<double> Y1Values
        {
            get { return _y1Values; }
        }

        public override int Count
        {
            get { return base.Count; }
            set
            {
                base.Count = value;
                // Sets the Y1 length along with the base columns so every column keeps the same
                // point count.
                _y1Values.Count = value;
            }
        }

        /// <summary>
        /// This hides the base Clear rather than overriding it, so a call made through a base-typed
        /// reference clears only the base columns and leaves Y1 as it was.
        /// </summary>
        public new void Clear(bool releaseMemory = false)
        {
            base.Clear(releaseMemory);
            _y1Values.Clear(releaseMemory);
        }

        /// <summary>
        /// The range of both Y columns.
        /// </summary>
        public override DoubleRange GetYRange()
        {
            var yRange = base.GetYRange();
            // A temporary series over the same X values and indexes, but with Y1 as its Y column,
            // reuses the base range computation for Y1.
            var y1Range = new Point2DSeries(XValues, _y1Values, Indexes).GetYRange();
            if (!yRange.IsDefined || !y1Range.IsDefined)
            {
                // When only one range is defined, that one is returned; when neither is, y1Range,
                // which is undefined, is returned.
                return yRange.IsDefined ? yRange : y1Range;
            }
            // For example, Y from 1 to 5 and Y1 from 3 to 9 give 1 to 9.
            return yRange.Union(y1Range).AsDoubleRange();
        }
    }
}
