namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// One resampled open, high, low, close point and the index of its data point.
    /// </summary>
    public class OhlcSeriesPoint
    {
        public OhlcSeriesPoint(int index, double x, double open, double high, double low, double close)
        {
            Index = index;
            X = x;
            Open = open;
            High = high;
            Low = low;
            Close = close;
        }

        public int Index { get; private set; }

        public double X { get; private set; }

        public double Open { get; private set; }

        public double High { get; private set; }

        public double Low { get; private set; }

        public double Close { get; private set; }
    }
}
