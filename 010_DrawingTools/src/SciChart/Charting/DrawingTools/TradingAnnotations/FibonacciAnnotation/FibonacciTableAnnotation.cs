using System;
using System.Windows.Controls;
using System.Windows.Shapes;
using SciChart.Charting.DrawingTools.TradingAnnotations.Models;
using SciChart.Charting.Visuals.Annotations;

namespace SciChart.Charting.DrawingTools.TradingAnnotations.FibonacciAnnotation
{
    /// <summary>
    /// The levels of a Fibonacci study between (X1, Y1) and (X2, Y2): at each level a line across
    /// the points' span, labelled with its ratio and value, over a band to the next level. Lines
    /// and labels take the Foreground, bands the Background. The levels are those of the study it
    /// is a part of.
    /// </summary>
    public class FibonacciTableAnnotation : AnnotationBase
    {
        public FibonacciTableAnnotation()
        {
            DefaultStyleKey = typeof(FibonacciTableAnnotation);
        }

        /// <summary>
        /// The table covers its canvas and draws its rows on the template's canvas.
        /// </summary>
        protected override void PlaceAnnotation(AnnotationCoordinates coordinates)
        {
            var canvas = GetCanvas(AnnotationCanvas);
            var root = AnnotationRoot as Canvas;
            if (canvas == null || root == null)
            {
                return;
            }

            Canvas.SetLeft(this, 0);
            Canvas.SetTop(this, 0);
            Width = canvas.ActualWidth;
            Height = canvas.ActualHeight;
            root.Children.Clear();

            var isExtension = ParentAnnotation is FibonacciExtensionAnnotation;
            var left = Math.Min(coordinates.X1Coord, coordinates.X2Coord);
            var width = Math.Abs(coordinates.X2Coord - coordinates.X1Coord);
            foreach (var level in FibLevel.FromRatios(isExtension ? FibLevel.ExtensionLevels : FibLevel.RetracementLevels))
            {
                var y = FibLevel.GetValue(level.LineLevel, coordinates.Y1Coord, coordinates.Y2Coord, isExtension);
                var nextY = FibLevel.GetValue(level.NextLineLevel, coordinates.Y1Coord, coordinates.Y2Coord, isExtension);
                var band = new Rectangle { Width = width, Height = Math.Abs(nextY - y), Fill = Background };
                Canvas.SetLeft(band, left);
                Canvas.SetTop(band, Math.Min(y, nextY));
                var label = new TextBlock { Text = string.Format("{0:0.###} ({1:0.####})", level.LineLevel, FromCoordinate(y, YAxis)), Foreground = Foreground };
                Canvas.SetLeft(label, left);
                Canvas.SetTop(label, y);
                root.Children.Add(band);
                root.Children.Add(new Line { X1 = left, X2 = left + width, Y1 = y, Y2 = y, Stroke = Foreground, StrokeThickness = 1 });
                root.Children.Add(label);
            }
        }
    }
}
