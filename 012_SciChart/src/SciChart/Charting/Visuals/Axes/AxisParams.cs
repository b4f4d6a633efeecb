using System.Collections;
using SciChart.Charting.Numerics.CoordinateCalculators;

namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// A snapshot of what the coordinate calculator of an axis needs: its size, visible range,
    /// orientation and kind.
    /// </summary>
    public struct AxisParams
    {
        public double AxisSize { get; set; }

        public double Offset { get; set; }

        public double VisibleMin { get; set; }

        public double VisibleMax { get; set; }

        /// <summary>
        /// The fraction the visible range grows by at each end.
        /// </summary>
        public double Growby { get; set; }

        public AxisAlignment AxisAlignment { get; set; }

        public bool IsXAxis { get; set; }

        public bool IsHorizontalAxis { get; set; }

        public bool FlipCoordinates { get; set; }

        public bool IsCategoryAxis { get; set; }

        public bool IsLogAxis { get; set; }

        public double LogarithmicBase { get; set; }

        public bool IsPolarAxis { get; set; }

        public bool IsCenterAxis { get; set; }

        public bool FirstInCategory { get; set; }

        public bool FirstInGroup { get; set; }

        public SciChart.Charting.Numerics.Calendars.IDiscontinuousDateTimeCalendar Calendar { get; set; }

        /// <summary>
        /// The pixels the data points spread over: the axis size, less what a category axis keeps
        /// free at its ends.
        /// </summary>
        public double AvailableWidth { get; set; }

        /// <summary>
        /// The width of one data point on a category axis.
        /// </summary>
        public double DataPointWidth { get; set; }

        /// <summary>
        /// The X values of the series a category or index axis lays out, and whether they are
        /// sorted.
        /// </summary>
        public IList XValues { get; set; }

        public bool xIsSorted { get; set; }

        /// <summary>
        /// Maps the data values of an index axis to indices.
        /// </summary>
        public IIndexCalculator indexCalculator { get; set; }

        public bool IsIndexAxis { get; set; }

        /// <summary>
        /// What an index axis' data are: the points of a numeric series, or times (the index
        /// calculators pass them on to the engine's index map).
        /// </summary>
        public bool IsPointsIndexData { get; set; }

        public bool IsDateTimeIndexData { get; set; }

        public bool AllowFastMath { get; set; }

        public double PolarStartAngle { get; set; }

        /// <summary>
        /// Whether the axis skips ranges of values (a calendar of a discontinuous axis), and
        /// whether its visible range is fixed, which the interactivity helpers zoom by.
        /// </summary>
        public bool HasDiscontinuousAxis { get; set; }

        public bool DiscontinuousNonVisibleRange { get; set; }

        public bool HasFixedRange { get; set; }
    }
}
