using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Athena.Common.Converters
{
    /// <summary>
    /// Turns a tab's view into the arguments of its close button's click, with the view as the
    /// source, the form the shell's ClosedCmd takes.
    /// </summary>
    public class TabClosedArgsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new RoutedEventArgs(ButtonBase.ClickEvent, value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
