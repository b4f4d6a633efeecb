namespace SciChart.Charting.Numerics.CoordinateProviders
{
    /// <summary>
    /// The data values of an axis' major and minor ticks and their pixel coordinates along the axis.
    /// </summary>
    public struct TickCoordinates
    {
        public TickCoordinates(double[] minorTicks, double[] majorTicks, float[] minorTickCoordinates, float[] majorTickCoordinates)
        {
            MinorTicks = minorTicks;
            MajorTicks = majorTicks;
            MinorTickCoordinates = minorTickCoordinates;
            MajorTickCoordinates = majorTickCoordinates;
        }

        public double[] MinorTicks { get; private set; }

        public double[] MajorTicks { get; private set; }

        public float[] MinorTickCoordinates { get; private set; }

        public float[] MajorTickCoordinates { get; private set; }
    }
}
