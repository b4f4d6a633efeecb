/*
 * Turns an axis view model from a binding into a live 3D axis control. The view model names the
 * control type to build. The new control gets the view model as its DataContext, so the control's
 * own bindings resolve against it. ConvertBack throws, so only one-way use works.
 */
namespace SciChart.Charting3D.Common.DataBinding
{
    using System;
    using System.Windows;
    using System.Windows.Data;

    using SciChart.Charting.Model.ChartSeries;
    using SciChart.Charting3D.Axis;
    using SciChart.Charting3D.Model.ChartSeries;

    public class ToAxis3DConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                // A null source gives a default NumericAxis3D only when the target asks for
                // IAxis3D; any other target gets null.
                if (targetType != typeof(IAxis3D))
                {
                    return null;
                }

                return new NumericAxis3D();
            }

            if (!(value is IAxis3DViewModel axis3DViewModel))
            {
                throw new ArgumentException(string.Format(@"Object : {0} should implenent IAxisBase3DViewModel", value));
            }

            // ViewType needs a parameterless constructor; a type that is not an AxisBase3D makes
            // this null, and null is returned.
            AxisBase3D axis3D = Activator.CreateInstance(axis3DViewModel.ViewType) as AxisBase3D;
            if (axis3D != null)
            {
                axis3D.DataContext = axis3DViewModel;
            }

            return axis3D;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
