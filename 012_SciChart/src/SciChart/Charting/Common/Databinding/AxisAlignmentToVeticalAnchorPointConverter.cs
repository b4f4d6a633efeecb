/*
 * Maps an axis alignment to a vertical anchor point: Top and Bottom alignments give Top, and any
 * other alignment gives Center. ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.Axes;

namespace SciChart.Charting.Common.Databinding
{
    public class AxisAlignmentToVeticalAnchorPointConverter : ValueConverterBase, IValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Center is the default, so a null value also yields Center.
            var anchorPoint = VerticalAnchorPoint.Center;

            if (value != null)
            {
                var axisAlignment = (AxisAlignment) value;

                // Alignments without a case keep the Center default.
                switch (axisAlignment)
                {
                    case AxisAlignment.Top:
                    case AxisAlignment.Bottom:
                        anchorPoint = VerticalAnchorPoint.Top;
                        break;
                }
            }

            return anchorPoint;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
