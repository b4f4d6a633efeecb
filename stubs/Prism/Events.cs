// Stand-in for Prism's event aggregator (namespace Prism.Events): one instance of each event type,
// whose Publish calls every subscriber on the publisher's thread.
using System;
using System.Collections.Generic;

namespace Prism.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (events)
            {
                if (!events.TryGetValue(typeof(TEventType), out var existing))
                    events[typeof(TEventType)] = existing = new TEventType();
                return (TEventType)existing;
            }
        }
    }

    public abstract class EventBase
    {
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        private readonly List<Action<TPayload>> subscribers = new List<Action<TPayload>>();

        /// <summary>
        /// The action is held strongly and never removed, while Prism by default keeps only a weak
        /// reference to a subscriber.
        /// </summary>
        public void Subscribe(Action<TPayload> action)
        {
            lock (subscribers)
                subscribers.Add(action);
        }

        public void Publish(TPayload payload)
        {
            Action<TPayload>[] current;
            lock (subscribers)
                current = subscribers.ToArray();
            foreach (var action in current)
                action(payload);
        }
    }
}
