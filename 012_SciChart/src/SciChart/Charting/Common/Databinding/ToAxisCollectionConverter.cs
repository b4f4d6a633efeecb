using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Visuals.Axes;

namespace SciChart.Charting.Common.Databinding
{
    /// <summary>
    /// Turns axis view models (a collection, or one) into the axes of a surface, which follow the
    /// collection of view models.
    /// </summary>
    public class ToAxisCollectionConverter : ValueConverterBase, IValueConverter
    {
        public override object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            var viewModels = value as IEnumerable<IAxisViewModel>;
            if (viewModels == null && value is IAxisViewModel)
            {
                viewModels = new List<IAxisViewModel> { (IAxisViewModel)value };
            }
            return viewModels == null ? null : new AxisCollection(new AxesSourceCollection(viewModels));
        }

        public override object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
