using TinyMessenger;

namespace SciChart.Core.Messaging
{
    /// <summary>
    /// The message hub that the chart surfaces publish their messages through.
    /// </summary>
    public interface IEventAggregator : ITinyMessengerHub
    {
    }

    public class EventAggregator : TinyMessengerHub, IEventAggregator
    {
    }
}
