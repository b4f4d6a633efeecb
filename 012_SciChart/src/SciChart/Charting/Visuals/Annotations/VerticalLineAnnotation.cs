using System;
using System.Windows;
using System.Windows.Media;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Services;
using SciChart.Charting.Visuals.Axes;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Visuals.Annotations
{
    /// <summary>
    /// A vertical line across the chart at the X axis value <see cref="X1"/>, such as a cursor.
    /// It sits in the surface's <see cref="AnnotationCollection"/>, over the series, and is drawn
    /// where the default X axis of the last frame puts <see cref="X1"/>.
    /// </summary>
    public class VerticalLineAnnotation : FrameworkElement
    {
        public static readonly DependencyProperty X1Property = DependencyProperty.Register("X1", typeof(IComparable), typeof(VerticalLineAnnotation), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register("Stroke", typeof(Brush), typeof(VerticalLineAnnotation), new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register("StrokeThickness", typeof(double), typeof(VerticalLineAnnotation), new FrameworkPropertyMetadata(1d, FrameworkPropertyMetadataOptions.AffectsRender));

        private ICoordinateCalculator<double> _xCalculator;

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

        /// <summary>
        /// Takes the X axis coordinates of the frame just drawn.
        /// </summary>
        public void RefreshPosition(RenderPassInfo rpi)
        {
            rpi.XCoordinateCalculators.TryGetValue(AxisCore.DefaultAxisId, out _xCalculator);
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (_xCalculator == null || X1 == null)
            {
                return;
            }

            var x = _xCalculator.GetCoordinate(X1.ToDouble());
            drawingContext.DrawLine(new Pen(Stroke, StrokeThickness), new Point(x, 0), new Point(x, ActualHeight));
        }
    }
}
