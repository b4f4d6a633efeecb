/*
 * Holds four double columns beside the X and Y of its Point2DSeries base, each made with the same
 * capacity. Clear empties all five together. GetYRange measures the whiskers rather than the
 * medians, so an axis fitted to it shows whole boxes.
 */
using System;
using SciChart.Data.Model;

namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// Resampled box-plot points: Y is the median, beside it the minimum, lower quartile, upper
    /// quartile and maximum of each box.
    /// </summary>
    public class BoxPointSeries : Point2DSeries, IPointSeries
    {
        private readonly Values<double> _minValues;
        private readonly Values<double> _lowerValues;
        private readonly Values<double> _upperValues;
        private readonly Values<double> _maxValues;

        public BoxPointSeries(int capacity = 0)
            : base(capacity)
        {
            _minValues = new Values<double>(capacity);
            _lowerValues = new Values<double>(capacity);
            _upperValues = new Values<double>(capacity);
            _maxValues = new Values<double>(capacity);
        }

        public Values<double> MinValues
        {
            get { return _minValues; }
        }

        public Values<double> LowerValues
        {
            get { return _lowerValues; }
        }

        public Values<double> UpperValues
        {
            get { return _upperValues; }
        }

        public Values<double> MaxValues
        {
            get { return _maxValues; }
        }

        /// <summary>
        /// Hides the base Clear instead of overriding it, so only a call through a BoxPointSeries
        /// reference also empties the four columns.
        /// </summary>
        public new virtual void Clear(bool releaseMemory = false)
        {
            base.Clear(releaseMemory);
            MinValues.Clear(releaseMemory);
            LowerValues.Clear(releaseMemory);
            UpperValues.Clear(releaseMemory);
            MaxValues.Clear(releaseMemory);
        }

        /// <summary>
        /// From the smallest minimum to the largest maximum of the boxes whose bounds are numbers.
        /// </summary>
        public override DoubleRange GetYRange()
        {
            var min = double.MaxValue;
            var max = double.MinValue;
            // Reads only as many boxes as all three lists hold: a Count of 5 with 3 minimums reads
            // 3 boxes.
            var count = Math.Min(Count, Math.Min(MinValues.Count, MaxValues.Count));
            for (int i = 0; i < count; i++)
            {
                if (!double.IsNaN(MinValues[i]))
                {
                    min = Math.Min(min, MinValues[i]);
                }
                if (!double.IsNaN(MaxValues[i]))
                {
                    max = Math.Max(max, MaxValues[i]);
                }
            }
            // Minimums 2, NaN, 1 and maximums 8, 9, NaN give 1 to 9. With no box, or with all
            // values NaN, min stays double.MaxValue and max stays double.MinValue.
            return new DoubleRange(min, max);
        }
    }
}
