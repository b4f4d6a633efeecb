/*
 * Routes published messages to subscribers by message type through a lock-guarded list of
 * proxy–subscription pairs. Subscribe wraps the action, filter and token in a Subscription and
 * adds it with a proxy. Unsubscribe removes entries by token. Publish picks matching entries under
 * the lock, then hands each one to its proxy, which is given the subscription to deliver to. A
 * subscription holds its action strongly or through a WeakReference, and a collected action stops
 * matching.
 */
using System;
using System.Collections.Generic;

namespace TinyMessenger
{
    public interface ITinyMessage
    {
        object Sender { get; }
    }

    public interface ITinyMessageSubscription
    {
        TinyMessageSubscriptionToken SubscriptionToken { get; }

        bool ShouldAttemptDelivery(ITinyMessage message);

        void Deliver(ITinyMessage message);
    }

    public interface ITinyMessageProxy
    {
        void Deliver(ITinyMessage message, ITinyMessageSubscription subscription);
    }

    public interface ITinyMessengerHub
    {
        /// <summary>
        /// Without useStrongReferences the delivery action is held weakly, so the subscription
        /// ends when the action is collected. A null proxy delivers directly.
        /// </summary>
        TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, bool useStrongReferences = false,
            Func<TMessage, bool> messageFilter = null, ITinyMessageProxy proxy = null) where TMessage : class, ITinyMessage;

        void Unsubscribe<TMessage>(TinyMessageSubscriptionToken subscriptionToken) where TMessage : class, ITinyMessage;

        void Publish<TMessage>(TMessage message) where TMessage : class, ITinyMessage;
    }

    /// <summary>
    /// Delivers each published message to every live subscription of its type whose filter
    /// accepts it, through the subscription's proxy.
    /// </summary>
    public class TinyMessengerHub : ITinyMessengerHub
    {
        /// <summary>
        /// Guards every read and write of _subscriptions; all three hub methods take it.
        /// </summary>
        private readonly object _subscriptionsPadlock = new object();
        private readonly List<SubscriptionItem> _subscriptions = new List<SubscriptionItem>();

        public TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, bool useStrongReferences = false,
            Func<TMessage, bool> messageFilter = null, ITinyMessageProxy proxy = null) where TMessage : class, ITinyMessage
        {
            if (deliveryAction == null)
                throw new ArgumentNullException("deliveryAction");

            // The token records this hub and TMessage, and Unsubscribe finds the entry by
            // comparing against this token with ==.
            var token = new TinyMessageSubscriptionToken(this, typeof(TMessage));
            // A null filter becomes one that accepts every message.
            var subscription = new Subscription<TMessage>(token, deliveryAction, messageFilter ?? (m => true), useStrongReferences);
            lock (_subscriptionsPadlock)
            {
                // Entries leave the list only through Unsubscribe, so a weak entry whose action
                // was collected stays in the list but never matches.
                _subscriptions.Add(new SubscriptionItem(proxy ?? DefaultTinyMessageProxy.Instance, subscription));
            }
            return token;
        }

        public void Unsubscribe<TMessage>(TinyMessageSubscriptionToken subscriptionToken) where TMessage : class, ITinyMessage
        {
            if (subscriptionToken == null)
                throw new ArgumentNullException("subscriptionToken");

            lock (_subscriptionsPadlock)
            {
                // A token that matches nothing removes nothing and raises no error; TMessage plays
                // no part in the match.
                _subscriptions.RemoveAll(item => item.Subscription.SubscriptionToken == subscriptionToken);
            }
        }

        public void Publish<TMessage>(TMessage message) where TMessage : class, ITinyMessage
        {
            if (message == null)
                throw new ArgumentNullException("message");

            List<SubscriptionItem> targets;
            lock (_subscriptionsPadlock)
            {
                // Filters run here under the lock, and delivery runs after it. A subscription
                // removed during this call's delivery still receives the message if it is already
                // in targets.
                targets = _subscriptions.FindAll(item => item.Subscription.ShouldAttemptDelivery(message));
            }
            // Delivery runs outside the lock, so a handler may subscribe or unsubscribe.
            targets.ForEach(item => item.Proxy.Deliver(message, item.Subscription));
        }

        private sealed class SubscriptionItem
        {
            public readonly ITinyMessageProxy Proxy;
            public readonly ITinyMessageSubscription Subscription;

            public SubscriptionItem(ITinyMessageProxy proxy, ITinyMessageSubscription subscription)
            {
                Proxy = proxy;
                Subscription = subscription;
            }
        }

        private sealed class Subscription<TMessage> : ITinyMessageSubscription where TMessage : class, ITinyMessage
        {
            private readonly object _deliveryAction;
            private readonly Func<TMessage, bool> _messageFilter;

            public TinyMessageSubscriptionToken SubscriptionToken { get; private set; }

            public Subscription(TinyMessageSubscriptionToken token, Action<TMessage> deliveryAction, Func<TMessage, bool> messageFilter, bool strongReference)
            {
                SubscriptionToken = token;
                // Only the WeakReference holds a weak delegate, so it stays live only while
                // something else references that same delegate object.
                _deliveryAction = strongReference ? (object)deliveryAction : new WeakReference(deliveryAction);
                _messageFilter = messageFilter;
            }

            private Action<TMessage> DeliveryAction
            {
                // A strong action is stored as the delegate itself; otherwise the cast to
                // WeakReference reads Target, which is null once the delegate is collected.
                get { return _deliveryAction as Action<TMessage> ?? ((WeakReference)_deliveryAction).Target as Action<TMessage>; }
            }

            public bool ShouldAttemptDelivery(ITinyMessage message)
            {
                // The as cast lets a subscription to a base type or interface also match messages
                // of derived types. An unrelated type gives false before the filter ever runs.
                var typedMessage = message as TMessage;
                return typedMessage != null && DeliveryAction != null && _messageFilter(typedMessage);
            }

            public void Deliver(ITinyMessage message)
            {
                // Read once into a local, so the action cannot be collected between the null check
                // and the call.
                var action = DeliveryAction;
                if (action != null)
                    action((TMessage)message);
            }
        }
    }
}
