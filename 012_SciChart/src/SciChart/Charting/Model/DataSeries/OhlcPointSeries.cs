/*
 * Stores open-high-low-close points by adding an Open column to the inherited high-low-close
 * series. The capacity, resize and clear overrides each run the base step first and then apply the
 * same change to the open values, keeping the columns in step. Open values take no part in the Y
 * range.
 */
namespace SciChart.Charting.Model.DataSeries
{
    using System;
    using SciChart.Charting.Model.ChartSeries;
    using SciChart.Data.Model;

    /// <summary>
    /// Provides a container of X, Open, High, Low, Close values.
    /// </summary>
    public class OhlcPointSeries : HlcPointSeries
    {
        private readonly Values<double> _openValues;

        public OhlcPointSeries(int capacity = 0) : base(capacity)
        {
            _openValues = new Values<double>(capacity);
        }

        /// <summary>
        /// Gets the Open values
        /// </summary>
        public Values<double> OpenValues
        {
            get { return _openValues; }
        }

        protected override void EnsureCapacity(int newCapacity)
        {
            base.EnsureCapacity(newCapacity);
            OpenValues.Capacity = newCapacity;
        }

        protected override void Resize(int newCount)
        {
            base.Resize(newCount);
            OpenValues.Count = newCount;
        }

        public override void Clear(bool releaseMemory = false)
        {
            base.Clear(releaseMemory);
            OpenValues.Clear(releaseMemory);
        }

        public override DoubleRange GetYRange()
        {
            // The Y range spans the Low and High values of every point where both are valid

            var min = double.MaxValue;
            var max = double.MinValue;
            // Bounding by HighValues.Count keeps the loop inside the High column even if Count is
            // larger.
            var count = Math.Min(Count, HighValues.Count);
            var highValues = HighValues;
            var lowValues = LowValues;
            // For highs 5, NaN, 8 and lows 2, 1, 3, the middle point is skipped and the range is 2
            // to 8; if every point is skipped, the range stays MaxValue to MinValue.
            for (int i = 0; i < count; i++)
            {
                var high = highValues[i];
                var low = lowValues[i];
                if (!Double.IsNaN(high) && !Double.IsNaN(low))
                {
                    min = Math.Min(min, low);
                    max = Math.Max(max, high);
                }
            }
            return new DoubleRange(min, max);
        }
    }
}
