using System;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Core.Extensions;

namespace SciChart.Data.Model
{
    /// <summary>
    /// The output of a resampler: X and Y values with the index in the data series each point
    /// came from. The three buffers are kept the same length.
    /// </summary>
    public class Point2DSeries : IPointSeries, IIndexedValueSource
    {
        private readonly Values<double> _xValues;
        private readonly Values<double> _yValues;
        private readonly Values<int> _indexes;
        private DoubleRange _xRange = DoubleRange.UndefinedRange;

        public Point2DSeries(int capacity)
            : this(new Values<double>(capacity), new Values<double>(capacity), new Values<int>(capacity))
        {
        }

        /// <summary>
        /// Wraps existing buffers; the series shares them with whoever passed them in.
        /// </summary>
        public Point2DSeries(Values<double> xValues, Values<double> yValues, Values<int> indexes)
        {
            _xValues = xValues;
            _yValues = yValues;
            _indexes = indexes;
        }

        public Values<double> XValues
        {
            get { return _xValues; }
        }

        public Values<double> YValues
        {
            get { return _yValues; }
        }

        public Values<int> Indexes
        {
            get { return _indexes; }
        }

        public Type OriginalXType { get; set; }

        public Type OriginalYType { get; set; }

        public DoubleRange XRange
        {
            get { return _xRange; }
            set { _xRange = value; }
        }

        public virtual int Count
        {
            get { return _xValues.Count; }
            set { Resize(value); }
        }

        public int Capacity
        {
            get { return _xValues.Capacity; }
            set
            {
                _xValues.Capacity = value;
                _yValues.Capacity = value;
                _indexes.Capacity = value;
            }
        }

        /// <summary>
        /// Sets the count of all three buffers.
        /// </summary>
        protected void Resize(int count)
        {
            _xValues.Count = count;
            _yValues.Count = count;
            _indexes.Count = count;
        }

        public virtual DoubleRange GetXRange()
        {
            return MinMaxOf(_xValues);
        }

        public virtual DoubleRange GetYRange()
        {
            return MinMaxOf(_yValues);
        }

        /// <summary>
        /// Y values stay data values here; the series' renderer converts them as it draws.
        /// </summary>
        public virtual void ApplyYCalc(ICoordinateCalculator<double> yCalc)
        {
        }

        /// <summary>
        /// Called once the resampler has filled the series.
        /// </summary>
        public virtual void Freeze()
        {
        }

        public virtual void Clear()
        {
            Clear(false);
        }

        public void Clear(bool releaseMemory)
        {
            _xValues.Clear(releaseMemory);
            _yValues.Clear(releaseMemory);
            _indexes.Clear(releaseMemory);
        }

        /// <summary>
        /// Appends the other series' points. In FIFO mode as many of the oldest points are dropped
        /// as are appended, and the X range then starts at minX.
        /// </summary>
        public virtual void Concat(IPointSeries other, bool fifoMode, double minX)
        {
            if (fifoMode)
            {
                var shift = other.Count;
                _xValues.ShiftConcat(other.XValues, shift);
                _yValues.ShiftConcat(other.YValues, shift);
                _indexes.ShiftConcat(other.Indexes, shift);
                XRange = new DoubleRange(minX, other.XRange.Max);
                return;
            }

            _xValues.Concat(other.XValues);
            _yValues.Concat(other.YValues);
            _indexes.Concat(other.Indexes);
            XRange = XRange.IsDefined ? XRange.Union(other.XRange).AsDoubleRange() : other.XRange;
        }

        double IIndexedValueSource.GetXValue(int index, bool ignoreIndexes)
        {
            return ignoreIndexes ? _indexes[index] : _xValues[index];
        }

        private static DoubleRange MinMaxOf(Values<double> values)
        {
            double min = double.MaxValue;
            double max = double.MinValue;
            for (int i = 0; i < values.Count; i++)
            {
                var value = values[i];
                if (!double.IsNaN(value))
                {
                    min = Math.Min(min, value);
                    max = Math.Max(max, value);
                }
            }

            return min <= max ? new DoubleRange(min, max) : DoubleRange.UndefinedRange;
        }
    }
}
