namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    /// <summary>
    /// Returns float arrays, each with an out offset, for a span, the next x or the next y, and
    /// exposes the source buffer.
    /// </summary>
    internal interface IFloatPixelAccessor
    {
        float[] GetSpan(int x, int y, int length, out int offset);
        float[] GetNextX(out int offset);
        float[] GetNextY(out int offset);
        IFloatPixelBuffer Source { get; }
    }
}
