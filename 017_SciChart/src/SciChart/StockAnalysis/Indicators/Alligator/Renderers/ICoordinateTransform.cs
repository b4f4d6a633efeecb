namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    /// <summary>
    /// Maps a point in place by rewriting both coordinates through ref parameters.
    /// </summary>
    internal interface ICoordinateTransform
    {
        void Transform(ref double x, ref double y);
    }
}
