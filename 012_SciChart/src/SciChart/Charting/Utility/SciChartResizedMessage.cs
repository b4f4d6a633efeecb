/*
 * Adds no data to LoggedMessageBase; the constructor just forwards the sender.
 */
using SciChart.Core.Messaging;

namespace SciChart.Charting.Utility
{
    public class SciChartResizedMessage : LoggedMessageBase
    {
        public SciChartResizedMessage(object sender)
            : base(sender)
        {
        }
    }
}
