/*
 * One-way WPF converter that turns any bound value into a Visibility by a null test alone,
 * ignoring the target type, parameter and culture.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace CTManagerModule
{
    public class NullToVisibilityConverter : IValueConverter
    {
        // Shows the element only while the bound value is null
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
        {
            return Visibility.Visible;
        }
            else
        {
            // Collapsed, unlike Hidden, also frees the element's layout space.
            return Visibility.Collapsed;
        }
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Writing back is refused, so bindings that use this converter must not be TwoWay.
            throw new NotSupportedException();
        }
    }

 }
