// Stand-in for Prism 5's Microsoft.Practices.Prism.Interactivity.InteractionRequest: a view
// model raises a request with a context object; a trigger in the view (InteractionRequestTrigger
// on the Raised event) runs its actions and calls the callback when the interaction ends.
using System;

namespace Microsoft.Practices.Prism.Interactivity.InteractionRequest
{
    public interface INotification
    {
        string Title { get; set; }

        object Content { get; set; }
    }

    public interface IConfirmation : INotification
    {
        bool Confirmed { get; set; }
    }

    public class Notification : INotification
    {
        public string Title { get; set; }

        public object Content { get; set; }
    }

    public class Confirmation : Notification, IConfirmation
    {
        public bool Confirmed { get; set; }
    }

    public class InteractionRequestedEventArgs : EventArgs
    {
        public InteractionRequestedEventArgs(INotification context, Action callback)
        {
            this.Context = context;
            this.Callback = callback;
        }

        public INotification Context { get; private set; }

        public Action Callback { get; private set; }
    }

    public interface IInteractionRequest
    {
        event EventHandler<InteractionRequestedEventArgs> Raised;
    }

    public class InteractionRequest<T> : IInteractionRequest
        where T : INotification
    {
        public event EventHandler<InteractionRequestedEventArgs> Raised;

        public void Raise(T context)
        {
            this.Raise(context, c => { });
        }

        /// <summary>Raises the request; the handler calls back with the context when it is done.</summary>
        public void Raise(T context, Action<T> callback)
        {
            this.Raised?.Invoke(this, new InteractionRequestedEventArgs(context, () => callback?.Invoke(context)));
        }
    }

    /// <summary>The trigger a view puts on a request (SourceObject="{Binding ...Request}").</summary>
    public class InteractionRequestTrigger : System.Windows.Interactivity.EventTrigger
    {
        public InteractionRequestTrigger()
        {
            this.EventName = "Raised";
        }

        protected override System.Windows.Freezable CreateInstanceCore()
        {
            return new InteractionRequestTrigger();
        }
    }
}
