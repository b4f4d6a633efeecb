/*
 * Maps an AxisAlignment, or a renderable series, onto WPF layout values for bindings: orientation,
 * visibility, flow direction, horizontal alignment, annotation anchor point and transform origin.
 * Each converter stands alone, and only the visibility converter holds state, in its two flags.
 * Convert reads the bound value and returns the matching setting. Most of them unbox the value
 * straight to AxisAlignment, so the binding must supply that enum. The horizontal-alignment and
 * anchor-point converters instead fall back to Left when the value is null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using SciChart.Charting.ChartModifiers;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Common.Databinding
{
    
    /// <summary>
    /// Looks up the tooltip template for a series through CursorModifier. A value that is not a
    /// BaseRenderableSeries reaches that lookup as null.
    /// </summary>
    public class TempConverter : ValueConverterBase, IValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return CursorModifier.GetTooltipTemplate(value as BaseRenderableSeries);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class AxisAlignmentToAxisOrientationConverter : ValueConverterBase, IValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed AxisAlignment; unboxing a null throws before any result is
            // chosen.
            AxisAlignment alignment = (AxisAlignment)value;
            // Any string parameter, whatever its text, marks the converter as used for a dropline,
            // which swaps the result.
            bool isUsedAsDropline = parameter is string;
            // Trace: without a parameter, Bottom gives Horizontal and Left gives Vertical. With a
            // string parameter, Left gives Horizontal and Top gives Vertical.
            Orientation orientation = 
                ((alignment != AxisAlignment.Left && alignment != AxisAlignment.Right) && !isUsedAsDropline)
                || ((alignment == AxisAlignment.Left || alignment == AxisAlignment.Right) && isUsedAsDropline) 
                ? Orientation.Horizontal 
                : Orientation.Vertical;
            return orientation;
        }        

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Shows an axis only where the flags allow it: on the left or right with IsLeftRightAxis, at
    /// the top or bottom with IsTopBottomAxis.
    /// </summary>
    public class AxisAlignmentToAxisVisibilityConverter : ValueConverterBase, IValueConverter
    {
        /// <summary>
        /// Both flags start false, so until one is set every alignment collapses the axis.
        /// </summary>
        private bool _isLeftRightAxis;
        private bool _isTopBottomAxis;

        public bool IsLeftRightAxis 
        { 
            get { return _isLeftRightAxis; }
            set { _isLeftRightAxis = value; }
        }

        public bool IsTopBottomAxis
        {
            get { return _isTopBottomAxis; }
            set { _isTopBottomAxis = value; }
        }

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var alignment = (AxisAlignment)value;
            var isLeftRight = alignment == AxisAlignment.Left || alignment == AxisAlignment.Right;
            var isTopBottom = alignment == AxisAlignment.Top || alignment == AxisAlignment.Bottom;
            // An alignment that is neither left/right nor top/bottom fails both tests and gives
            // Collapsed. Example: Top with IsTopBottomAxis true gives Visible, while Top with only
            // IsLeftRightAxis true gives Collapsed.
            return (isLeftRight && IsLeftRightAxis) || (isTopBottom && IsTopBottomAxis) ? Visibility.Visible : Visibility.Collapsed;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class AxisAlignmentToFlowDirectionConverter : ValueConverterBase, IValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only Left yields RightToLeft; Right, Top, Bottom and any other value give
            // LeftToRight.
            return (AxisAlignment)value == AxisAlignment.Left ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class AxisAlignmentToHorizontalAlignmentConverter : ValueConverterBase, IValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Left doubles as the result for a null value and for any alignment the switch does
            // not list.
            HorizontalAlignment alignment = HorizontalAlignment.Left;
            if(value == null)
            {
                return alignment;
            }

            AxisAlignment axisAlignment = (AxisAlignment)value;
            switch (axisAlignment)
            {
                case AxisAlignment.Left:
                    alignment = HorizontalAlignment.Left;
                    break;
                case AxisAlignment.Right:
                    alignment = HorizontalAlignment.Right;
                    break;
                // Top and Bottom both centre the element, while Left and Right keep it on their
                // own side.
                case AxisAlignment.Top:
                case AxisAlignment.Bottom:
                    alignment = HorizontalAlignment.Center;
                    break;
                default:
                    return alignment;
            }
            return alignment;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class AxisAlignmentToHorizontalAnchorPointConverter : ValueConverterBase, IValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Left is kept for null, Left, Right and any other alignment; only the Top and Bottom
            // cases below change it.
            HorizontalAnchorPoint anchorPoint = HorizontalAnchorPoint.Left;
            if (value == null)
            {
                return anchorPoint;
            }
            AxisAlignment alignment = (AxisAlignment)value;
            
            switch(alignment)
            {
                case AxisAlignment.Top:
                case AxisAlignment.Bottom:
                    anchorPoint = HorizontalAnchorPoint.Center;
                    break;
            }
            return anchorPoint;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class AxisAlignmentToTransformOriginConverter : ValueConverterBase, IValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            AxisAlignment alignment = (AxisAlignment)value;
            // Only Left moves x to 1 and only Top moves y to 1. Bottom, Right and unlisted values
            // all give (0,0), the same point that new Point() produces.
            switch (alignment)
            {
                case AxisAlignment.Bottom:
                    return new Point(0.0, 0.0);
                case AxisAlignment.Top:
                    return new Point(0.0, 1.0);
                case AxisAlignment.Right:
                    return new Point(0.0, 0.0);
                case AxisAlignment.Left:
                    return new Point(1.0, 0.0);
                default:
                    return new Point();
            }
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
