/*
 * Declares an empty struct whose only member is a private enum of five values.
 */
namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    internal struct ChannelOrderE
    {
        private enum Channel
        {
            First,
            Second,
            Third,
            Fourth,
            Fifth
        }
    }
}
