// Stand-in for HandyControl's interactivity: Interaction.Triggers holds EventTriggers, each of which
// runs its EventToCommand actions when the element raises the named event. Triggers and actions are
// freezables in the element's inheritance context, so their bindings see its DataContext.
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;

namespace HandyControl.Interactivity
{
    public static class Interaction
    {
        public static readonly DependencyProperty TriggersProperty = DependencyProperty.RegisterAttached(
            "ShadowTriggers", typeof(TriggerCollection), typeof(Interaction), new PropertyMetadata(null));

        public static TriggerCollection GetTriggers(DependencyObject obj)
        {
            if (obj.GetValue(TriggersProperty) is not TriggerCollection triggers)
            {
                triggers = new TriggerCollection(obj);
                obj.SetValue(TriggersProperty, triggers);
            }
            return triggers;
        }
    }

    public class TriggerCollection : FreezableCollection<EventTrigger>
    {
        private readonly DependencyObject owner;

        public TriggerCollection() { }

        internal TriggerCollection(DependencyObject owner)
        {
            this.owner = owner;
            ((System.Collections.Specialized.INotifyCollectionChanged)this).CollectionChanged += (s, e) =>
            {
                // Only additions are handled: a trigger removed from the collection keeps its
                // handler on the element, whereas the library detaches triggers that are removed.
                if (e.NewItems != null)
                    foreach (EventTrigger trigger in e.NewItems)
                        trigger.Attach(this.owner);
            };
        }

        protected override Freezable CreateInstanceCore() => new TriggerCollection();
    }

    [ContentProperty(nameof(Actions))]
    public class EventTrigger : Freezable
    {
        public static readonly DependencyProperty ActionsProperty = DependencyProperty.Register(
            nameof(Actions), typeof(FreezableCollection<EventToCommand>), typeof(EventTrigger), new PropertyMetadata(null));

        public EventTrigger() => SetValue(ActionsProperty, new FreezableCollection<EventToCommand>());

        /// <summary>
        /// This is a plain property with no default, read once when the trigger is added, so it
        /// takes no binding; the library's EventName is a dependency property that defaults to
        /// Loaded.
        /// </summary>
        public string EventName { get; set; }

        public FreezableCollection<EventToCommand> Actions => (FreezableCollection<EventToCommand>)GetValue(ActionsProperty);

        internal void Attach(DependencyObject source)
        {
            var eventInfo = source.GetType().GetEvent(EventName) ?? throw new ArgumentException($"{source.GetType().Name} has no event {EventName}.");
            var handler = typeof(EventTrigger).GetMethod(nameof(OnEvent), BindingFlags.Instance | BindingFlags.NonPublic);
            eventInfo.AddEventHandler(source, Delegate.CreateDelegate(eventInfo.EventHandlerType, this, handler));
        }

        private void OnEvent(object sender, EventArgs e)
        {
            foreach (var action in Actions)
                action.Invoke(e);
        }

        protected override Freezable CreateInstanceCore() => new EventTrigger();
    }

    public class EventToCommand : Freezable
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
            nameof(Command), typeof(ICommand), typeof(EventToCommand), new PropertyMetadata(null));

        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register(
            nameof(CommandParameter), typeof(object), typeof(EventToCommand), new PropertyMetadata(null));

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        /// <summary>Hands the event's arguments to the command instead of CommandParameter.</summary>
        public bool PassEventArgsToCommand { get; set; }

        internal void Invoke(EventArgs e)
        {
            var parameter = PassEventArgsToCommand ? e : CommandParameter;
            if (Command != null && Command.CanExecute(parameter))
                Command.Execute(parameter);
        }

        protected override Freezable CreateInstanceCore() => new EventToCommand();
    }
}
