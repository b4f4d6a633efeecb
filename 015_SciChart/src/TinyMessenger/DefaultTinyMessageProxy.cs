/*
 * A singleton proxy that hands each message straight to its subscription, and the exception raised
 * when a subscription cannot be added. The single instance is created in the static constructor,
 * and the private constructor prevents any other, so Instance always returns the same object.
 */
using System;

namespace TinyMessenger
{
    public sealed class DefaultTinyMessageProxy : ITinyMessageProxy
    {
        private static readonly DefaultTinyMessageProxy _instance;
        static DefaultTinyMessageProxy()
        {
            _instance = new DefaultTinyMessageProxy();
        }
        public static DefaultTinyMessageProxy Instance
        {
            get
            {
                return _instance;
            }
        }
        private DefaultTinyMessageProxy()
        {
        }
        public void Deliver(ITinyMessage message, ITinyMessageSubscription subscription)
        {
            // No null checks: a null subscription throws NullReferenceException here, and a null
            // message is passed on as is.
            subscription.Deliver(message);
        }
    }
    public class TinyMessengerSubscriptionException : Exception
    {
        private const string ErrorText = "Unable to add subscription for {0} : {1}";
        /// <summary>
        /// Both constructors format the same template; for example, a type MyApp.PingMessage with
        /// reason "hub disposed" gives "Unable to add subscription for MyApp.PingMessage : hub
        /// disposed".
        /// </summary>
        public TinyMessengerSubscriptionException(Type messageType, string reason)
            : base(String.Format("Unable to add subscription for {0} : {1}", messageType, reason))
        {
        }
        public TinyMessengerSubscriptionException(Type messageType, string reason, Exception innerException)
            : base(String.Format("Unable to add subscription for {0} : {1}", messageType, reason), innerException)
        {
        }
    }
}
