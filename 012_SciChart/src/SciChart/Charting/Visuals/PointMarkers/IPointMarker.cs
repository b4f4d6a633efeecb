using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.PointMarkers
{
    /// <summary>
    /// Defines a PointMarker on a <see cref="BaseRenderableSeries"/>
    /// </summary>
    public interface IPointMarker
    {
        /// <summary>
        /// Sets stroke color of the <see cref="IPointMarker"/>
        /// </summary>
        Color Stroke { get; set; }

        /// <summary>
        /// Sets Fill color of the <see cref="IPointMarker"/>
        /// </summary>
        Color Fill { get; set; }

        /// <summary>
        /// Sets the Width of the <see cref="IPointMarker"/> in pixels
        /// </summary>
        double Width { get; set; }

        /// <summary>
        /// Sets the Height of the <see cref="IPointMarker"/> in pixels
        /// </summary>
        double Height { get; set; }

        /// <summary>
        /// Sets the StrokeThickness of the <see cref="IPointMarker"/>
        /// </summary>
        /// <remarks>Only applied to the outline of the marker</remarks>
        double StrokeThickness { get; set; }

        /// <summary>
        /// Gets the <see cref="IRenderableSeries"/> this point-marker is attached to
        /// </summary>
        IRenderableSeries RenderableSeries { get; }

        /// <summary>
        /// Attaches the <see cref="IPointMarker"/> to the <see cref="IRenderableSeries" />
        /// </summary>
        /// <param name="series">The <see cref="IRenderableSeries" /> to attach to</param>
        void Attach(IRenderableSeries series);

        /// <summary>
        /// Detachs the <seealso cref="IPointMarker"/> to the <see cref="IRenderableSeries" />
        /// </summary>
        void Detach();

        /// <summary>
        /// Low level, draws the <see cref="IPointMarker"/> on the specified <paramref name="context" /> at the specified x,y coodinates for y=f(x)
        /// </summary>
        /// <param name="context">The <see cref="IRenderContext2D" /> to draw onto</param> 
        void Draw(IRenderContext2D context, IEnumerable<Point> centers);

        /// <summary>
        /// Batch drawing as an alternative to Draw, called as BeginBatch, then MoveTo once per
        /// point, then EndBatch. The colors are nullable, so a caller can leave out the stroke, the
        /// fill, or both.
        /// </summary>
        void BeginBatch(IRenderContext2D context, Color? strokeColor, Color? fillColor);
        /// <summary>
        /// Each point gives its x,y together with an index, so the marker can tell which point it
        /// is placing.
        /// </summary>
        void MoveTo(IRenderContext2D context, double x, double y, int index);
        void EndBatch(IRenderContext2D context);
    }

    /// <summary>
    /// Strategy with the same BeginBatch, MoveTo and EndBatch calls as IPointMarker, plus a bounds
    /// test and explicit attachment to a BasePointMarker.
    /// </summary>
    public interface IPointMarkerBatchStrategy
    {
        void BeginBatch(IRenderContext2D context, Color? strokeColor, Color? fillColor);
        void MoveTo(IRenderContext2D context, double x, double y, int index);
        void EndBatch(IRenderContext2D context);
        /// <summary>
        /// Reports whether x,y fall inside the bounds this strategy draws into.
        /// </summary>
        bool IsInBounds(double x, double y);
        /// <summary>
        /// Attach and detach name the marker explicitly, so each AttachToMarker should be paired
        /// with a DetachMarker for the same marker.
        /// </summary>
        void AttachToMarker(BasePointMarker marker);
        void DetachMarker(BasePointMarker marker);

    }
}
