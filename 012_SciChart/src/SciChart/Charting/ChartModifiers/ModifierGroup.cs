/*
 * Lets several modifiers act as one on a surface. Attaching the group passes its Services and
 * ParentSurface to each child and attaches it, and children added or removed while the group is
 * attached are attached or detached at once. Axis and series collection changes go to every child.
 * Mouse and touch events pass through ForEachReceiver in ChildModifiers order, so an earlier child
 * can mark an event handled and hide it from later children that do not receive handled events.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Markup;
using SciChart.Core.Extensions;
using SciChart.Core.Utility.Mouse;

namespace SciChart.Charting.ChartModifiers
{
    /// <summary>
    /// Several modifiers on one surface: each child is attached and detached with the group and
    /// told of the surface's changes. The mouse and touch input goes to the children in order; once
    /// one has handled it, only those that receive handled events still get it.
    /// </summary>
    [ContentProperty("ChildModifiers")]
    public class ModifierGroup : ChartModifierBase
    {
        /// <summary>
        /// ChildModifiers is the content property, so children declared in XAML are added here.
        /// </summary>
        private readonly ObservableCollection<IChartModifier> _childModifiers = new ObservableCollection<IChartModifier>();

        public ModifierGroup()
        {
            DefaultStyleKey = typeof(ModifierGroup);
            // Children added by the params constructor also raise this event, but the group is not
            // attached yet, so they wait for OnAttached.
            _childModifiers.CollectionChanged += OnChildModifiersCollectionChanged;
        }

        public ModifierGroup(params IChartModifier[] childModifiers)
            : this()
        {
            childModifiers.ForEachDo(_childModifiers.Add);
        }

        public ObservableCollection<IChartModifier> ChildModifiers
        {
            get { return _childModifiers; }
        }

        public override void OnAttached()
        {
            base.OnAttached();
            // Base first, then each child in order.
            _childModifiers.ForEachDo(Attach);
        }

        public override void OnDetached()
        {
            base.OnDetached();
            _childModifiers.ForEachDo(Detach);
        }

        public override void OnXAxesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // These notifications reach every child, enabled or not.
            _childModifiers.ForEachDo(m => m.OnXAxesCollectionChanged(sender, e));
        }

        public override void OnYAxesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            _childModifiers.ForEachDo(m => m.OnYAxesCollectionChanged(sender, e));
        }

        public override void OnRenderableSeriesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            _childModifiers.ForEachDo(m => m.OnRenderableSeriesCollectionChanged(sender, e));
        }

        public override void OnModifierMouseDown(ModifierMouseArgs e)
        {
            ForEachReceiver(() => e.Handled, m => m.OnModifierMouseDown(e));
        }

        public override void OnModifierMouseMove(ModifierMouseArgs e)
        {
            ForEachReceiver(() => e.Handled, m => m.OnModifierMouseMove(e));
        }

        public override void OnModifierMouseUp(ModifierMouseArgs e)
        {
            ForEachReceiver(() => e.Handled, m => m.OnModifierMouseUp(e));
        }

        public override void OnModifierMouseWheel(ModifierMouseArgs e)
        {
            ForEachReceiver(() => e.Handled, m => m.OnModifierMouseWheel(e));
        }

        public override void OnMasterMouseLeave(ModifierMouseArgs e)
        {
            // The base call runs the group's own mouse-leave hook before the children are told.
            base.OnMasterMouseLeave(e);
            ForEachReceiver(() => e.Handled, m => m.OnMasterMouseLeave(e));
        }

        public override void OnModifierTouchDown(TouchManipulationEventArgs e)
        {
            ForEachReceiver(() => e.Handled, m => m.OnModifierTouchDown(e));
        }

        public override void OnModifierTouchMove(TouchManipulationEventArgs e)
        {
            ForEachReceiver(() => e.Handled, m => m.OnModifierTouchMove(e));
        }

        public override void OnModifierTouchUp(TouchManipulationEventArgs e)
        {
            ForEachReceiver(() => e.Handled, m => m.OnModifierTouchUp(e));
        }

        private void ForEachReceiver(Func<bool> isHandled, Action<IChartModifier> action)
        {
            // Iterating over a copy keeps the loop valid if a child changes ChildModifiers while
            // it handles the event.
            foreach (var modifier in _childModifiers.ToList())
            {
                // isHandled is re-read for each child. For example, with children A, B and C,
                // where only C receives handled events, if A sets Handled then B is skipped and C
                // still gets the event. A child must also be enabled, attached and have a surface.
                if (modifier.CanReceiveMouseEvents() && (!isHandled() || modifier.ReceiveHandledEvents))
                {
                    action(modifier);
                }
            }
        }

        private void OnChildModifiersCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Changes made before attaching are ignored, because OnAttached attaches the whole
            // collection.
            if (!IsAttached)
            {
                return;
            }
            // A replace carries both old and new items; the old ones are detached before the new
            // ones are attached.
            e.OldItems?.Cast<IChartModifier>().ForEachDo(Detach);
            e.NewItems?.Cast<IChartModifier>().ForEachDo(Attach);
        }

        private void Attach(IChartModifier modifier)
        {
            // Services and surface are set before IsAttached and OnAttached, because children such
            // as the legend use them in OnAttached.
            modifier.Services = Services;
            modifier.ParentSurface = ParentSurface;
            modifier.IsAttached = true;
            modifier.OnAttached();
        }

        private static void Detach(IChartModifier modifier)
        {
            // OnDetached still sees the surface and services; they are cleared only afterwards.
            modifier.IsAttached = false;
            modifier.OnDetached();
            modifier.ParentSurface = null;
            modifier.Services = null;
        }
    }
}
