/*
 * A disposable token that unsubscribes itself from the hub that issued it. It holds the hub
 * weakly, so an outstanding token does not keep the hub alive. It also keeps the message type, so
 * Dispose can call the hub's generic Unsubscribe for that exact type through reflection.
 */
using System;

namespace TinyMessenger
{
    public sealed class TinyMessageSubscriptionToken : IDisposable
    {
        private WeakReference _hub;
        private Type _messageType;
        public TinyMessageSubscriptionToken(ITinyMessengerHub hub, Type messageType)
        {
            if (hub == null)
                throw new ArgumentNullException("hub");

            // A null messageType also fails here, because IsAssignableFrom(null) returns false, so
            // it raises ArgumentOutOfRangeException rather than ArgumentNullException.
            if (!typeof(ITinyMessage).IsAssignableFrom(messageType))
                throw new ArgumentOutOfRangeException("messageType");

            _hub = new WeakReference(hub);
            _messageType = messageType;
        }
        public void Dispose()
        {
            // The hub can be collected between this check and reading Target, which is why the
            // cast result is checked for null as well; a collected hub makes Dispose a no-op apart
            // from suppressing finalization.
            if (_hub.IsAlive)
            {
                var hub = _hub.Target as ITinyMessengerHub;
                if (hub != null)
                {
                    // Picks the Unsubscribe overload taking a token, closes it over the stored
                    // message type and invokes it on the hub with this token; MakeGenericMethod
                    // throws if that method is not a generic definition.
                    typeof(ITinyMessengerHub)
                        .GetMethod("Unsubscribe", new[] { typeof(TinyMessageSubscriptionToken) })
                        .MakeGenericMethod(new[] { _messageType })
                        .Invoke(hub, new object[] { this });
                }
            }

            GC.SuppressFinalize(this);
        }
    }
}
