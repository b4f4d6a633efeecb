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
    }
}
