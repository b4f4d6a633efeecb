using System;
using System.Windows;
using System.Windows.Media;

namespace SciChart.Charting.Visuals.Annotations
{
    /// <summary>
    /// A vertical line across the chart at the X axis value <see cref="X1"/>, such as a cursor.
    /// It sits in the surface's <see cref="AnnotationCollection"/>, which lays it out again when
    /// the axes change.
    /// </summary>
    public class VerticalLineAnnotation : FrameworkElement
    {
        public static readonly DependencyProperty X1Property = DependencyProperty.Register("X1", typeof(IComparable), typeof(VerticalLineAnnotation), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));

        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register("Stroke", typeof(Brush), typeof(VerticalLineAnnotation), new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register("StrokeThickness", typeof(double), typeof(VerticalLineAnnotation), new FrameworkPropertyMetadata(1d, FrameworkPropertyMetadataOptions.AffectsRender));

        public IComparable X1
        {
            get { return (IComparable)GetValue(X1Property); }
            set { SetValue(X1Property, value); }
        }

        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }
    }
}
