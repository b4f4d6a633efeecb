/*
 * A three-value enum numbered 0 to 2, named First through Third.
 */
namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    internal enum ProcessingPass
    {
        First = 0,
        Second = 1,
        Third = 2,
    }
}
