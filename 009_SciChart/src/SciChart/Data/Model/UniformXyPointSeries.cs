/*
 * Holds a point series whose X values are not stored but derived from a start, a step and each
 * point's index, with Y values and indexes kept in two parallel buffers. XValues stays null, and X
 * for a point comes from GetXValue. Count and Capacity change both buffers together. Concat either
 * appends another uniform series or, in FIFO mode, shifts only the Y buffer and moves the X range.
 */
using System;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Core.Extensions;

namespace SciChart.Data.Model
{
    public class UniformXyPointSeries : IUniformXyPointSeries, IPointSeries, IIndexedValueSource
    {
        /// <summary>
        /// Parallel buffers: entry i of each belongs to the same point.
        /// </summary>
        private readonly Values<double> yValues;
        private readonly Values<int> indexes;

        private Type originalXType;

        private Type originalYType;

        private DoubleRange xRange = DoubleRange.UndefinedRange;

        private double xStart;

        private double xStep;

        public UniformXyPointSeries(double xStart, double xStep, int capacity)
        {
            yValues = new Values<double>(capacity);
            this.indexes = new Values<int>(capacity);
            this.xStart = xStart;
            this.xStep = xStep;
        }

        public UniformXyPointSeries(double xStart, double xStep, Values<double> yValues, Values<int> indexes)
        {
            // Both buffers must have equal counts; the given instances are used directly as this
            // series' storage.
            ArgumentGuard.AreEqual(yValues.Count, ResourceStrings.GetString(44923), indexes.Count, ResourceStrings.GetString(44899));

            this.xStart = xStart;
            this.xStep = xStep;
            this.indexes = indexes;
            this.yValues = yValues;
        }

        public Type OriginalXType
        {
            get { return originalXType; }
            set { originalXType = value; }
        }

        public Type OriginalYType
        {
            get { return originalYType; }
            set { originalYType = value; }
        }

        public Values<double> XValues
        {
            // No X buffer exists; X is derived per point from XStart, XStep and the index.
            get { return null; }
        }

        public DoubleRange XRange
        {
            get { return xRange; }
            set { xRange = value; }
        }

        public Values<double> YValues
        {
            get { return yValues; }
        }
        
        public Values<int> Indexes
        {
            get { return indexes; }
        }
        public int Count
        {
            get
            {
                return yValues.Count; 
            }
            set
            {
                // Negative values are ignored; otherwise both buffers get the same count so they
                // stay parallel.
                if (value >= 0)
                {
                    yValues.Count = indexes.Count = value;
                }
            }
        }

        public int Capacity
        {
            get { return yValues.Capacity; } 
            set
            {
                if (value >= 0)
                {
                    yValues.Capacity = indexes.Capacity = value;
                }
            }
        }
        
        public double XStart
        {
            get { return xStart; }
            set { xStart = value; }
        }

        public double XStep
        {
            get { return xStep; }
            set { xStep = value; }
        }
        
        double IIndexedValueSource.GetXValue(int index, bool ignoreIndexes)
        {
            if (ignoreIndexes)
            {
                // With ignoreIndexes set, the stored index itself is returned as the X value.
                return Indexes[index];
            }
            
            // Otherwise XStart and XStep are combined with the stored index through
            // ResampleMath.MultiplyAdd.
            return ResampleMath.MultiplyAdd(XStart, XStep, (ulong)Indexes[index]);
        }

        public DoubleRange GetYRange()
        {
            double min, max;
            // Scans only the first Count items; the buffer may be longer.
            ArrayOpsRegistry.MinMax(yValues.Items, 0, yValues.Count, out min, out max);

            // If either extreme is undefined, an undefined range is returned rather than a partial
            // one.
            if (min.IsDefined() && max.IsDefined())
            {
                return new DoubleRange(min, max);
            }

            return DoubleRange.UndefinedRange;
        }

        public DoubleRange GetXRange()
        {
            return XRange;
        }

        public void Clear(bool releaseMemory = false)
        {
            YValues.Clear(releaseMemory);
            Indexes.Clear(releaseMemory);
        }

        /// <summary>
        /// Y values stay data values here; the series' renderer converts them as it draws.
        /// </summary>
        public void ApplyYCalc(ICoordinateCalculator<double> yCalc)
        {
        }

        public void Concat(IPointSeries other, bool fifoMode, double minX)
        {
            ArgumentGuard.Assert(other is IUniformXyPointSeries, ResourceStrings.GetString(44907));

            if (fifoMode)
            {
                // FIFO append drops as many of the oldest Y values as the other series' Count and
                // appends its values; e.g. 5 values plus 2 new ones gives values 2 to 4 followed
                // by the 2 new ones.
                YValues.ShiftConcat(
                    other.YValues,
                    other.Count);

                // Indexes are not shifted here, so they must already cover every Y value; this is
                // checked only after Y has been shifted.
                if (Indexes.Count < YValues.Count)
                {
                    throw new InvalidOperationException(ResourceStrings.GetString(44857));
                }

                // The X range runs from the caller's minX to the other series' maximum.
                XRange = new DoubleRange(minX, other.XRange.Max).AsDoubleRange();

                return;
            }

            YValues.Concat(other.YValues);
            Indexes.Concat(other.Indexes);
            XRange = XRange.Union(other.XRange).AsDoubleRange();
        }
    }
}
