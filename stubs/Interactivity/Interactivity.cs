// Stand-in for System.Windows.Interactivity: Interaction.Triggers holds triggers on an element;
// a trigger runs its actions when it fires (EventTrigger: when the named event of the element,
// or of SourceObject, is raised). Triggers and actions are Freezables, so bindings inside them
// see the element's DataContext.
using System.Collections.Specialized;
using System.Reflection;

namespace System.Windows.Interactivity
{
    public interface IAttachedObject
    {
        DependencyObject AssociatedObject { get; }

        void Attach(DependencyObject dependencyObject);

        void Detach();
    }

    public abstract class TriggerAction : Freezable, IAttachedObject
    {
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.Register("IsEnabled", typeof(bool), typeof(TriggerAction), new PropertyMetadata(true));

        public bool IsEnabled
        {
            get { return (bool)this.GetValue(IsEnabledProperty); }
            set { this.SetValue(IsEnabledProperty, value); }
        }

        public DependencyObject AssociatedObject { get; private set; }

        /// <summary>
        /// Attaching again silently replaces the associated object. System.Windows.Interactivity
        /// throws when an action that is already attached is given another object, or an object of
        /// a type it does not accept.
        /// </summary>
        public void Attach(DependencyObject dependencyObject)
        {
            this.AssociatedObject = dependencyObject;
            this.OnAttached();
        }

        public void Detach()
        {
            this.OnDetaching();
            this.AssociatedObject = null;
        }

        internal void CallInvoke(object parameter)
        {
            if (this.IsEnabled)
            {
                this.Invoke(parameter);
            }
        }

        protected abstract void Invoke(object parameter);

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }

        protected override Freezable CreateInstanceCore()
        {
            return (Freezable)Activator.CreateInstance(this.GetType());
        }
    }

    public abstract class TriggerAction<T> : TriggerAction
        where T : DependencyObject
    {
        /// <summary>
        /// The type is checked only by this cast, when the object is read, not on Attach as in the
        /// library.
        /// </summary>
        protected new T AssociatedObject
        {
            get { return (T)base.AssociatedObject; }
        }
    }

    /// <summary>A collection of attached objects that attaches each item to the collection's owner.</summary>
    public class AttachableCollection<T> : FreezableCollection<T>
        where T : DependencyObject, IAttachedObject
    {
        public AttachableCollection()
        {
            ((INotifyCollectionChanged)this).CollectionChanged += this.OnCollectionChanged;
        }

        public DependencyObject AssociatedObject { get; private set; }

        public void Attach(DependencyObject dependencyObject)
        {
            this.AssociatedObject = dependencyObject;
            foreach (T item in this)
            {
                item.Attach(dependencyObject);
            }
        }

        /// <summary>
        /// Clear raises Reset with no OldItems, so cleared items stay attached here; the library's
        /// collection keeps a snapshot and detaches them.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (T item in e.OldItems)
                {
                    item.Detach();
                }
            }

            if (e.NewItems != null && this.AssociatedObject != null)
            {
                foreach (T item in e.NewItems)
                {
                    item.Attach(this.AssociatedObject);
                }
            }
        }

        protected override Freezable CreateInstanceCore()
        {
            return (Freezable)Activator.CreateInstance(this.GetType());
        }
    }

    public class TriggerActionCollection : AttachableCollection<TriggerAction>
    {
    }

    public class TriggerCollection : AttachableCollection<TriggerBase>
    {
    }

    [Markup.ContentProperty("Actions")]
    public abstract class TriggerBase : Freezable, IAttachedObject
    {
        private static readonly DependencyPropertyKey ActionsPropertyKey =
            DependencyProperty.RegisterReadOnly("Actions", typeof(TriggerActionCollection), typeof(TriggerBase), new PropertyMetadata(null));

        protected TriggerBase()
        {
            this.SetValue(ActionsPropertyKey, new TriggerActionCollection());
        }

        public TriggerActionCollection Actions
        {
            get { return (TriggerActionCollection)this.GetValue(ActionsPropertyKey.DependencyProperty); }
        }

        public DependencyObject AssociatedObject { get; private set; }

        /// <summary>
        /// Like the actions, a trigger here can be attached again to another object without the
        /// error the library raises.
        /// </summary>
        public void Attach(DependencyObject dependencyObject)
        {
            this.AssociatedObject = dependencyObject;
            this.Actions.Attach(dependencyObject);
            this.OnAttached();
        }

        /// <summary>
        /// The actions keep their associated object here; in the library, detaching a trigger also
        /// detaches its actions.
        /// </summary>
        public void Detach()
        {
            this.OnDetaching();
            this.AssociatedObject = null;
        }

        protected void InvokeActions(object parameter)
        {
            foreach (TriggerAction action in this.Actions)
            {
                action.CallInvoke(parameter);
            }
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }
    }

    /// <summary>Fires on the event named EventName of SourceObject, or of the element when no source is set.</summary>
    public class EventTrigger : TriggerBase
    {
        public static readonly DependencyProperty EventNameProperty =
            DependencyProperty.Register("EventName", typeof(string), typeof(EventTrigger), new PropertyMetadata("Loaded", OnSourceChanged));

        public static readonly DependencyProperty SourceObjectProperty =
            DependencyProperty.Register("SourceObject", typeof(object), typeof(EventTrigger), new PropertyMetadata(null, OnSourceChanged));

        private object source;
        private EventInfo eventInfo;
        private Delegate handler;

        public EventTrigger()
        {
        }

        public EventTrigger(string eventName)
        {
            this.EventName = eventName;
        }

        public string EventName
        {
            get { return (string)this.GetValue(EventNameProperty); }
            set { this.SetValue(EventNameProperty, value); }
        }

        public object SourceObject
        {
            get { return this.GetValue(SourceObjectProperty); }
            set { this.SetValue(SourceObjectProperty, value); }
        }

        protected override void OnAttached()
        {
            this.Subscribe();
        }

        protected override void OnDetaching()
        {
            this.Unsubscribe();
        }

        protected override Freezable CreateInstanceCore()
        {
            return (Freezable)Activator.CreateInstance(this.GetType());
        }

        private static void OnSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var trigger = (EventTrigger)d;
            if (trigger.AssociatedObject != null)
            {
                trigger.Unsubscribe();
                trigger.Subscribe();
            }
        }

        private void Subscribe()
        {
            this.source = this.SourceObject ?? this.AssociatedObject;
            this.eventInfo = this.source == null || this.EventName == null ? null : this.source.GetType().GetEvent(this.EventName);
            if (this.eventInfo != null)
            {
                MethodInfo method = typeof(EventTrigger).GetMethod(nameof(this.OnEvent), BindingFlags.NonPublic | BindingFlags.Instance);
                this.handler = Delegate.CreateDelegate(this.eventInfo.EventHandlerType, this, method);
                this.eventInfo.AddEventHandler(this.source, this.handler);
            }
        }

        private void Unsubscribe()
        {
            if (this.eventInfo != null)
            {
                this.eventInfo.RemoveEventHandler(this.source, this.handler);
            }

            this.eventInfo = null;
            this.handler = null;
            this.source = null;
        }

        private void OnEvent(object sender, EventArgs e)
        {
            this.InvokeActions(e);
        }
    }

    /// <summary>Runs a command when its trigger fires, if the command can run.</summary>
    public sealed class InvokeCommandAction : TriggerAction<DependencyObject>
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(Input.ICommand), typeof(InvokeCommandAction), new PropertyMetadata(null));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter", typeof(object), typeof(InvokeCommandAction), new PropertyMetadata(null));

        public Input.ICommand Command
        {
            get { return (Input.ICommand)this.GetValue(CommandProperty); }
            set { this.SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return this.GetValue(CommandParameterProperty); }
            set { this.SetValue(CommandParameterProperty, value); }
        }

        protected override void Invoke(object parameter)
        {
            if (this.Command != null && this.Command.CanExecute(this.CommandParameter))
            {
                this.Command.Execute(this.CommandParameter);
            }
        }
    }

    public static class Interaction
    {
        private static readonly DependencyProperty TriggersProperty =
            DependencyProperty.RegisterAttached("ShadowTriggers", typeof(TriggerCollection), typeof(Interaction), new PropertyMetadata(null));

        public static TriggerCollection GetTriggers(DependencyObject obj)
        {
            var triggers = (TriggerCollection)obj.GetValue(TriggersProperty);
            if (triggers == null)
            {
                triggers = new TriggerCollection();
                obj.SetValue(TriggersProperty, triggers);
                triggers.Attach(obj);
            }

            return triggers;
        }
    }
}
