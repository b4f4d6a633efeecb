/*
 * Message base classes. The base holds its sender only through a WeakReference, so a message never
 * keeps its sender alive. Derived classes add a typed Content, and the cancellable kind also
 * requires a cancel callback. Content and Cancel have protected setters, so only subclasses can
 * change them after construction.
 */
using System;

namespace TinyMessenger
{
    public abstract class TinyMessageBase : ITinyMessage
    {
        private WeakReference _sender;
        public object Sender
        {
            // Returns null once the sender has been garbage collected, so readers must handle a
            // null Sender even though the constructor rejects null.
            get
            {
                if (_sender != null)
                    return _sender.Target;

                return null;
            }
        }
        public TinyMessageBase(object sender)
        {
            if (sender == null)
                throw new ArgumentNullException("sender");

            _sender = new WeakReference(sender);
        }
    }
    public class GenericTinyMessage<TContent>
        : TinyMessageBase
    {
        private TContent _content;
        public TContent Content
        {
            get
            {
                return _content;
            }
            protected set
            {
                _content = value;
            }
        }
        /// <summary>
        /// Content may be null or default; only the sender is validated.
        /// </summary>
        public GenericTinyMessage(object sender, TContent content)
            : base(sender)
        {
            Content = content;
        }
    }
    public class CancellableGenericTinyMessage<TContent>
        : TinyMessageBase
    {
        private Action _cancel;
        public Action Cancel
        {
            get
            {
                return _cancel;
            }
            protected set
            {
                _cancel = value;
            }
        }
        private TContent _content;
        public TContent Content
        {
            get
            {
                return _content;
            }
            protected set
            {
                _content = value;
            }
        }
        public CancellableGenericTinyMessage(object sender, TContent content, Action cancelAction)
            : base(sender)
        {
            // Unlike content, the cancel action is required, so a handler can call Cancel without
            // a null check.
            if (cancelAction == null)
                throw new ArgumentNullException("cancelAction");

            Content = content;
            Cancel = cancelAction;
        }
    }
}
