/*
 * Turns a bound sequence of annotation view models into a vertical line annotation collection
 * built over an annotations source collection. Null gives an empty plain annotation collection,
 * and conversion back is not supported.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Visuals.Annotations;

namespace SciChart.Charting.Common.Databinding
{
    public class ToVerticalLineAnnotationCollectionConverter : ValueConverterBase, IValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return new AnnotationCollection();

            var renderableSeries = value as IEnumerable<IAnnotationViewModel>;
            if (renderableSeries != null)
            {
                return new VerticalLineAnnotationCollection(new AnnotationsSourceCollection(renderableSeries));
            }

            // Any non-null value that is not a sequence of annotation view models ends here, with
            // the value formatted into the message.
            throw new ArgumentException(string.Format(StringResources.GetString(234476), value));
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
