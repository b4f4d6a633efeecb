using SciChart.Drawing.Common;

internal partial class PointMarkerPathContext
{
    /// <summary>
    /// Starts a batch of markers in the colours of <paramref name="color"/> (a stroke and fill
    /// pair); colours it leaves out are the marker's own.
    /// </summary>
    public IPointMarkerPathDrawingContext Begin(IPathColor color, double startX, double startY, int index)
    {
        var colors = color is PathColorPair pair ? pair : default(PathColorPair);
        _currentFactoryStrokeColor = colors.Stroke ?? _underlyingMarker.Stroke;
        _currentFactoryFillColor = colors.Fill ?? _underlyingMarker.Fill;
        _underlyingMarker.BeginBatch(_context, _currentFactoryStrokeColor, _currentFactoryFillColor);
        return MoveTo(startX, startY, index);
    }
}
