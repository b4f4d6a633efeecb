/*
 * Checks that the event aggregator delivers a published message to each live subscriber of that
 * exact message type, skips a subscriber whose filter rejects the message, and skips one whose
 * token was disposed before publishing.
 */
using System.Collections.Generic;
using SciChart.Core.Messaging;
using TinyMessenger;
using Xunit;

namespace SciChart.Core.Tests
{
    public class MessengerTests
    {
        [Fact]
        public void SubscribersGetPublishedMessagesUnlessFilteredOrUnsubscribed()
        {
            IEventAggregator hub = new EventAggregator();
            var received = new List<string>();
            hub.Subscribe<GenericTinyMessage<string>>(m => received.Add("all:" + m.Content), true);
            hub.Subscribe<GenericTinyMessage<string>>(m => received.Add("filtered:" + m.Content), true, m => m.Content != "blocked");
            var token = hub.Subscribe<GenericTinyMessage<string>>(m => received.Add("gone:" + m.Content), true);
            token.Dispose();

            hub.Publish(new GenericTinyMessage<string>(this, "hello"));
            hub.Publish(new GenericTinyMessage<string>(this, "blocked"));
            // An int message matches none of the string subscriptions, so it adds nothing to the
            // list.
            hub.Publish(new GenericTinyMessage<int>(this, 1));

            Assert.Equal(new[] { "all:hello", "filtered:hello", "all:blocked" }, received);
        }
    }
}
