/*
 * Adds no data to LoggedMessageBase; the constructor just forwards the sender.
 */
using SciChart.Core.Messaging;

namespace SciChart.Charting.Utility
{
    public class InvalidateSciChartMessage : LoggedMessageBase
    {
        public InvalidateSciChartMessage(object sender)
            : base(sender)
        {
        }
    }
}
