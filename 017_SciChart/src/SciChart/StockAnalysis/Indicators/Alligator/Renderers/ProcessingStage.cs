/*
 * A five-value enum numbered 0 to 4, named First through Fifth.
 */
namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    internal enum ProcessingStage
    {
        First = 0,
        Second = 1,
        Third = 2,
        Fourth = 3,
        Fifth = 4,
    }
}
