/*
 * Turns a double size into a negative Thickness of half that size on both ends of one axis; for
 * example, 10 gives (-5, 0, -5, 0). A parameter equal to "VERTICAL", ignoring case, puts the
 * margin on top and bottom instead of left and right, and converting back throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace SciChart.Charting.Common.Databinding
{
    public class DoubleToThumbMarginConverter : ValueConverterBase, IValueConverter
    {
        private const string Vertical = "VERTICAL";
        
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var input = (double)value;
            var parameterString = parameter as string;
            var isVerical = string.Equals(parameterString, Vertical, StringComparison.OrdinalIgnoreCase);
            
            var marginValue = input / 2;

            return isVerical ? new Thickness(0, -marginValue, 0, -marginValue) : new Thickness(-marginValue, 0, -marginValue, 0);
        }
        
        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
