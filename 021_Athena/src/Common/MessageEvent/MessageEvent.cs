using Prism.Events;

namespace Athena.Common.MessageEvent
{
    /// <summary>
    /// Carries a text message between pages.
    /// </summary>
    public class MessageEvent : PubSubEvent<string>
    {
    }
}
