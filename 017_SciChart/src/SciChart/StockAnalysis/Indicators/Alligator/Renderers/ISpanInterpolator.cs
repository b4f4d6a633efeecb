namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    /// <summary>
    /// Steps integer coordinates along a span. It is started by Begin or Resynchronize with a point
    /// and length, then read with GetCoordinates and Next, and its transform is swappable.
    /// </summary>
    internal interface ISpanInterpolator
    {
        void Begin(double x, double y, int length);
        void GetCoordinates(out int x, out int y);
        void Next();
        ICoordinateTransform GetTransform();
        void SetTransform(ICoordinateTransform newValue);
        void Resynchronize(double x, double y, int length);
        void GetLocalScale(out int x, out int y);
    }
}
