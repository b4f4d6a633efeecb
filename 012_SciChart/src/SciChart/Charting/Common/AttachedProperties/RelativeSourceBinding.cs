using System;
using System.Windows;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Common.AttachedProperties
{
    /// <summary>
    /// Provides an attached property for retrieving parent controls which emulates use of <see cref="RelativeSourceBinding"/>. 
    /// Force this binding to occur by providing <see cref="AncestorTypeProperty" />
    /// </summary>
    public class RelativeSourceBinding
    {
        /// <summary>
        /// Define the attached property. Force binding refresh by assigning <see cref="AncestorTypeProperty" />
        /// </summary>
        public static readonly DependencyProperty AncestorProperty = DependencyProperty.RegisterAttached(
            "Ancestor",
            typeof(UIElement),
            typeof(RelativeSourceBinding),
            new PropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// Gets or sets the type of the ancestor required. Will force a binding re-evaluation when assigned
        /// </summary>
        public static readonly DependencyProperty AncestorTypeProperty = DependencyProperty.RegisterAttached(
            "AncestorType",
            typeof(Type),
            typeof(RelativeSourceBinding),
            new PropertyMetadata(null, OnSetAncestorTypeCallback));

        public static void SetAncestor(DependencyObject element, UIElement value)
        {
            element.SetValue(AncestorProperty, value);
        }

        public static UIElement GetAncestor(DependencyObject element)
        {
            return (UIElement)element.GetValue(AncestorProperty);
        }

        public static void SetAncestorType(DependencyObject element, Type value)
        {
            element.SetValue(AncestorTypeProperty, value);
        }

        public static Type GetAncestorType(DependencyObject element)
        {
            return (Type)element.GetValue(AncestorTypeProperty);
        }

        /// <summary>
        /// This has to occur on Loaded because the SetAncestorType is usually
        /// called before the framework element is actually part of the 
        /// Visual Tree and therefore unable to find ancestors
        /// </summary>
        private static void OnSetAncestorTypeCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Throws InvalidCastException when the target is not a FrameworkElement.
            var control = (FrameworkElement)d;
            if (HandlerHolder.AncestorLoadedHandler == null)
            {
                // A single static handler instance is created once and shared by every control.
                // The -= below only detaches a handler when it is this same instance.
                HandlerHolder.AncestorLoadedHandler = new RoutedEventHandler(Loaded);
            }

            // unsubscribe from Loaded event
            control.Loaded -= HandlerHolder.AncestorLoadedHandler;

            if (e.NewValue != null)
            {
                control.Loaded += HandlerHolder.AncestorLoadedHandler;
                // Run the lookup right away, in case the control is already in the visual tree.
                // Loaded repeats it each time the control is loaded again.
                Loaded(d, null);
            }
        }

        /// <summary>
        /// Called both as the Loaded handler and directly with null event args, so it reads only
        /// the sender. Ancestor is set to null when there is no type or no parent of that type is
        /// found.
        /// </summary>
        private static void Loaded(object sender, RoutedEventArgs e)
        {
            var requiredAncestorType = GetAncestorType((FrameworkElement)sender);
            UIElement ancestor = null;
            if (requiredAncestorType != null)
            {
                ancestor = ((FrameworkElement)sender).FindVisualParent(requiredAncestorType);
            }

            SetAncestor((FrameworkElement)sender, ancestor);
        }

        private static class HandlerHolder
        {
            public static RoutedEventHandler AncestorLoadedHandler;
        }
    }
}
