/*
 * Declares an empty struct whose only member is a private four-value enum.
 */
namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    internal struct ChannelOrderB
    {
        private enum Channel
        {
            First,
            Second,
            Third,
            Fourth
        }
    }
}
