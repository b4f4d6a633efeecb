/*
 * Reads the tick size an AxisPanel uses and returns it as a double. Unlike the other converters
 * here, it implements IValueConverter directly. ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using SciChart.Charting.Themes;

namespace SciChart.Charting.Common.Databinding
{

    public class AxisPanelToTickSizeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double res = 0;

            // Null and any value that is not an AxisPanel yield 0.0 rather than an error.
            var axisPanel = value as AxisPanel;

            if (axisPanel != null)
            {
                res = axisPanel.GetUsedTickSize();
            }

            return res;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
