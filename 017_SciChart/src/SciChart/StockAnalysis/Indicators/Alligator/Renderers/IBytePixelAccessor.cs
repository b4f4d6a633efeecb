/*
 * Returns byte arrays, each with an out offset, for a span, the next x or the next y, and exposes
 * the source buffer.
 */
namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    internal interface IBytePixelAccessor
    {
        byte[] GetSpan(int x, int y, int length, out int offset);
        byte[] GetNextX(out int offset);
        byte[] GetNextY(out int offset);
        IBytePixelBuffer Source { get; }
    }
}
