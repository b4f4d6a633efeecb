using System;
using SciChart.Charting.Numerics.CoordinateCalculators;

namespace SciChart.Data.Model
{
    public interface IPointSeries
    {
        Values<double> XValues { get; }
        Type OriginalXType { get; set; }

        Values<double> YValues { get; }
        Type OriginalYType { get; set; }

        Values<int> Indexes { get; }
        /// <summary>
        /// Count and Capacity are both settable by callers, not only read.
        /// </summary>
        int Count { get; set; }
        int Capacity { get; set; }

        /// <summary>
        /// Value must call NeedsInvalidation if the value is changed and the series is attached to a render surface
        /// </summary>
        DoubleRange XRange { get; set; }

        DoubleRange GetYRange();
        DoubleRange GetXRange();
        /// <summary>
        /// Calling Clear() with no argument passes releaseMemory as false.
        /// </summary>
        void Clear(bool releaseMemory = false);

        /// <summary>
        /// Calcultes the DataValue assigned to the YScreenValues and YValues holders using the passed in coordinate calculator
        /// </summary>
        void ApplyYCalc(ICoordinateCalculator<double> yCalc);
        /// <summary>
        /// Concat also takes a fifoMode flag and a minX value along with the other series.
        /// </summary>
        void Concat(IPointSeries other, bool fifoMode, double minX);
    }
}
