/*
 * Holds the converter base classes and several small one-way WPF binding converters that map chart
 * values to visibility, scaled numbers, dummy item arrays or a top margin. MultiValueConverterBase
 * lets one class serve single and multi bindings by routing the single-value interface onto its
 * array overloads. Most converters cast the bound value directly, and the concrete ones throw
 * NotImplementedException on ConvertBack. ValueToTopMarginConverter reuses one TextBlock per
 * instance for measuring.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Common.Databinding
{
    public abstract class MultiValueConverterBase : IValueConverter, IMultiValueConverter
    {
        public abstract object Convert(object[] value, Type targetType, object parameter, CultureInfo culture);
        public abstract object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture);

        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The single value must already be an object array; anything else fails here with an
            // InvalidCastException.
            return Convert((object[])value, targetType, parameter, culture);
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The one target type is wrapped in a one-element array so the multi-value overload
            // can take it.
            return ConvertBack(value, new[] { targetType }, parameter, culture);
        }
    }

    public abstract class ValueConverterBase : IValueConverter
    {
        public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        public abstract object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }
    
    public class StrokeThicknessToItemsCountConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Gives an array of that many zeros, e.g. 3 yields three elements, so an items source
            // gets a count equal to the value; the value must be a boxed int, and a negative one
            // throws.
            return new int[(int)value];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class VerticalOrientationVisibilityConverter : ValueConverterBase, IValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (Orientation) value == Orientation.Vertical ? Visibility.Visible : Visibility.Collapsed;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class ValueMultiplicatorConverter : ValueConverterBase, IValueConverter
    {
        private const string Default = "1";
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var d = (double) value;
            var multiplyBy = (string) parameter;

            // A missing parameter means a factor of one, so the value passes through unchanged.
            if (multiplyBy == null) multiplyBy = Default;

            double multiplyByValue;
            // Parsed with the invariant culture, so "0.5" with a value of 40 gives 20.0; an
            // unparseable parameter yields null.
            if (double.TryParse(multiplyBy, NumberStyles.Any, CultureInfo.InvariantCulture, out multiplyByValue))
            {
                return d*multiplyByValue;
            }

            return null;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class ZoomStateToVisibilityConverter : ValueConverterBase, IValueConverter
    {
        public override object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // Only the user-zooming state shows the element; every other state collapses it.
            return (ZoomStates) value == ZoomStates.UserZooming ? Visibility.Visible : Visibility.Collapsed;
        }

        public override object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public  class ValueToTopMarginConverter : ValueConverterBase, IValueConverter
    {
        public override object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            var tb = value as TextBlock;
            var margin = new Thickness(0, 0, 0, 0);
            // The break ends the loop after one pass, so it acts as a null check; a value that is
            // not a TextBlock gives a zero margin.
            while (tb != null)
            {
                var numericLabelViewModel = tb.DataContext as NumericTickLabelViewModel; 
                if (numericLabelViewModel != null && numericLabelViewModel.HasExponent)
                {
                    // The parameter is a fraction of the measured height, e.g. "0.5" with a height
                    // of 24 gives a top margin of 12; a null or unparseable parameter throws.
                    var heightFraction = double.Parse((string)parameter, CultureInfo.InvariantCulture);
                     
                        tempBlock.FontSize = tb.FontSize;
                        tempBlock.MeasureArrange();
                        margin.Top = tempBlock.ActualHeight * heightFraction;
                }

                break;
            }

            return margin;
        }
        /// <summary>
        /// Shared across calls on this instance; its font size is set to the label's before each
        /// measurement.
        /// </summary>
        private TextBlock tempBlock = new TextBlock();

        public override object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
