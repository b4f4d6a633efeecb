using System.Windows;

namespace SciChart.Charting.Common.Helpers
{
    /// <summary>
    /// Attached behaviour for use in <see cref="ResourceDictionary"/> instances for detecting whether the application runs on WPF
    /// </summary>
    public class FrameworkVisibilityManager : FrameworkElement
    {
        /// <summary>
        /// Describes whether the <see cref="UIElement"/> is visible in Wpf, UWP or Avalonia
        /// </summary>
        public static readonly DependencyProperty VisibleInProperty = DependencyProperty.RegisterAttached("VisibleIn", typeof(FrameworkVisibility), typeof(FrameworkVisibilityManager), new PropertyMetadata(FrameworkVisibility.All, OnVisibilityChanged));

        /// <summary>
        /// Setter for the Attached Property <see cref="VisibleInProperty"/>
        /// </summary>
        /// <param name="element">A <see cref="DependencyObject"/> container to set the property on.</param>
        /// <param name="visibleIn">The <see cref="FrameworkVisibility"/></param>
        public static void SetVisibleIn(DependencyObject element, FrameworkVisibility visibleIn)
        {
            element.SetValue(VisibleInProperty, visibleIn);
        }

        /// <summary>
        /// Getter for the Attached Property <see cref="VisibleInProperty"/>
        /// </summary>
        /// <param name="element">A <see cref="DependencyObject"/> container to get the property from.</param>
        public static FrameworkVisibility GetVisibleIn(DependencyObject element)
        {
            return (FrameworkVisibility)element.GetValue(VisibleInProperty);
        }

        /// <summary>
        /// Only Avalonia collapses the element; All and every other value leave it visible, since
        /// this build runs on WPF.
        /// </summary>
        private static void OnVisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var visibleIn = (FrameworkVisibility)e.NewValue;
            Visibility visibility;
            switch (visibleIn)
            {

                case FrameworkVisibility.Avalonia: visibility = Visibility.Collapsed; break;
                default: visibility = Visibility.Visible; break;

            }
            (d as UIElement).Visibility = visibility;
        }
    }
}
