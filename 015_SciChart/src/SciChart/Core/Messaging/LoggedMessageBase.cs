/*
 * Base for TinyMessenger messages that logs the concrete message type and sender type each time
 * one is constructed.
 */
using TinyMessenger;

namespace SciChart.Core.Messaging
{
    using SciChart.Core.Utility;

    public abstract class LoggedMessageBase : TinyMessageBase
    {
        public LoggedMessageBase(object sender)
            : base(sender)
        {
            SciChartDebugLogger.Instance.WriteLine("Starting Messaging of Message {0} from {1}", this.GetType().Name, sender.GetType().Name);
        }
    }
}
