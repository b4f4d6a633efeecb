/*
 * Holds resampled points that carry a high and a low value beside each X and close. The two extra
 * columns are indexed in step with the base columns, so capacity, count and clearing are applied
 * to all three together, and GetYRange reads them at the same indexes.
 */
using System;
using SciChart.Data.Model;

namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// Resampled points with a high and a low value besides X and Y (the close).
    /// </summary>
    public class HlcPointSeries : Point2DSeries, IPointSeries
    {
        private readonly Values<double> _highValues;
        private readonly Values<double> _lowValues;

        public HlcPointSeries(int capacity = 0)
            : base(capacity)
        {
            _highValues = new Values<double>(capacity);
            _lowValues = new Values<double>(capacity);
        }

        public Values<double> HighValues
        {
            get { return _highValues; }
        }

        public Values<double> LowValues
        {
            get { return _lowValues; }
        }

        protected virtual void EnsureCapacity(int newCapacity)
        {
            Capacity = newCapacity;
            HighValues.Capacity = newCapacity;
            LowValues.Capacity = newCapacity;
        }

        /// <summary>
        /// Declared with new, so this runs only when called through this type; a call through a
        /// Point2DSeries reference resizes the base columns alone.
        /// </summary>
        protected new virtual void Resize(int newCount)
        {
            base.Resize(newCount);
            HighValues.Count = newCount;
            LowValues.Count = newCount;
        }

        public new virtual void Clear(bool releaseMemory = false)
        {
            base.Clear(releaseMemory);
            HighValues.Clear(releaseMemory);
            LowValues.Clear(releaseMemory);
        }

        /// <summary>
        /// The range of the low and high values of the points where both are numbers.
        /// </summary>
        public override DoubleRange GetYRange()
        {
            var min = double.MaxValue;
            var max = double.MinValue;
            // Bounded by the base count and the high count, while LowValues is read at the same
            // indexes. For highs 5, NaN, 7 and lows 2, 1, 3, point 1 is skipped and the range is 2
            // to 7.
            var count = Math.Min(Count, HighValues.Count);
            for (int i = 0; i < count; i++)
            {
                var high = HighValues[i];
                var low = LowValues[i];
                if (!double.IsNaN(high) && !double.IsNaN(low))
                {
                    min = Math.Min(min, low);
                    max = Math.Max(max, high);
                }
            }
            // When every point has a NaN, min stays double.MaxValue and max stays double.MinValue.
            return new DoubleRange(min, max);
        }
    }
}
