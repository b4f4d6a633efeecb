/*
 * Maps a boolean to a list selection mode: true gives Multiple and false gives Single. ConvertBack
 * throws.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace SciChart.Charting.Common.Databinding
{
    public class BooleanToSelectionMode : ValueConverterBase, IValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed bool, because a null value fails the cast.
            return ((bool) value) ? SelectionMode.Multiple : SelectionMode.Single;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
