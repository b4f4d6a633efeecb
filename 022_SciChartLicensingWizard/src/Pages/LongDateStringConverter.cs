/*
 * One-way converter that formats a bound DateTime as a long date string for display; converting
 * back is not supported.
 */
using System;
using System.Windows.Data;

namespace SciChart.LicensingWizard.Pages
{
    public class LongDateStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // ToLongDateString uses the current thread culture, not the culture argument, and a
            // non-DateTime value throws on the cast.
            return ((DateTime) value).ToLongDateString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
