/*
 * Point markers build on this base, which holds the stroke colour, fill colour and stroke
 * thickness as dependency properties and keeps the series the marker is attached to. Draw runs one
 * batch for a set of centres: BeginBatch with the marker's colours, then MoveTo for each centre,
 * then EndBatch. Concrete markers implement those three steps. Attach and Detach set and clear the
 * series reference.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.PointMarkers
{
    /// <summary>
    /// The base of the point markers: the stroke, fill and size of the marker, and the series it
    /// marks. A concrete marker draws a batch of markers at the points it is moved to.
    /// </summary>
    public abstract class BasePointMarker : ContentControl, IPointMarker
    {
        /// <summary>
        /// Stroke and Fill both default to Transparent. A marker with neither colour set therefore
        /// draws in invisible colours.
        /// </summary>
        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register("Stroke", typeof(Color), typeof(BasePointMarker), new PropertyMetadata(Colors.Transparent));

        public static readonly DependencyProperty FillProperty = DependencyProperty.Register("Fill", typeof(Color), typeof(BasePointMarker), new PropertyMetadata(Colors.Transparent));

        /// <summary>
        /// Defaults to 1.
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register("StrokeThickness", typeof(double), typeof(BasePointMarker), new PropertyMetadata(1d));

        public Color Stroke
        {
            get { return (Color)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        public Color Fill
        {
            get { return (Color)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }

        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        /// <summary>
        /// Only Attach and Detach set this, so it is null until the marker is attached and again
        /// after it is detached.
        /// </summary>
        public IRenderableSeries RenderableSeries { get; private set; }

        public virtual void Attach(IRenderableSeries series)
        {
            RenderableSeries = series;
        }

        public virtual void Detach()
        {
            RenderableSeries = null;
        }

        /// <summary>
        /// Draws one marker at each centre, in one batch.
        /// </summary>
        public void Draw(IRenderContext2D context, IEnumerable<Point> centers)
        {
            // Draw always passes the marker's own Stroke and Fill, so BeginBatch never gets null
            // colours from this path.
            BeginBatch(context, Stroke, Fill);
            // The index counts centres from 0 in enumeration order. For example, the third centre
            // reaches MoveTo with index 2.
            var index = 0;
            foreach (var center in centers)
            {
                MoveTo(context, center.X, center.Y, index++);
            }
            // EndBatch still runs when centers is empty, so an empty set gives a
            // BeginBatch–EndBatch pair with no MoveTo between them.
            EndBatch(context);
        }

        /// <summary>
        /// The colours are nullable so that other callers can defer to the marker's own colours. In
        /// BitmapSpriteBase a null colour falls back to Stroke or Fill.
        /// </summary>
        public abstract void BeginBatch(IRenderContext2D context, Color? strokeColor, Color? fillColor);

        public abstract void MoveTo(IRenderContext2D context, double x, double y, int index);

        public abstract void EndBatch(IRenderContext2D context);
    }
}
