/*
 * Draws point markers as paths through contexts from a factory, and puts consecutive points that
 * share a colour into one context. BeginMarker opens the first context. MoveMarkerTo extends the
 * current context, or ends it and opens a new one when the colour function returns a different
 * colour. EndMarker ends the last context. Without a colour function the colour stays null, so all
 * points go into one context.
 */
using SciChart.Drawing.Common;

internal class PointMarkerPathRenderer : MarkerPainter
{
    private IPointMarkerPathContextFactory _contextFactory;
    private PointMarkerDrawing.ColorFunctionHolder _colorFunctionHolder;
    private IPointMarkerPathDrawingContext _currentContext;
    private IPathColor _currentColor;
    private bool _hasColorFunction;

    public PointMarkerPathRenderer(PointMarkerDrawing.ColorFunctionHolder colorFunctionHolder, IPointMarkerPathContextFactory contextFactory)
    {
        _contextFactory = contextFactory;
        _colorFunctionHolder = colorFunctionHolder;
        // This is read once here, so later calls follow the holder's state at construction time.
        _hasColorFunction = colorFunctionHolder != null && _colorFunctionHolder.HasColorFunction;
    }

    public virtual void BeginMarker(double xValue, double yValue, double x, double y, int index)
    {
        _currentColor = _hasColorFunction ? _colorFunctionHolder.ColorFunction(index, xValue, yValue) : null;
        _currentContext = _contextFactory.Begin(_currentColor, x, y, index);
    }

    public virtual void MoveMarkerTo(double xValue, double yValue, double x, double y, int index)
    {
        if (_hasColorFunction)
        {
            var color = _colorFunctionHolder.ColorFunction(index, xValue, yValue);
            if (!color.Equals(_currentColor))
            {
                // a new colour starts a new path
                if (_currentContext != null)
                {
                    _currentContext.End();
                }

                _currentContext = null;
                _currentColor = color;
            }
        }

        // A null context means a colour change just ended the previous path, or that no marker was
        // begun, so this point starts a new path instead of being added with MoveTo.
        if (_currentContext == null)
        {
            _currentContext = _contextFactory.Begin(_currentColor, x, y, index);
            return;
        }

        _currentContext.MoveTo(x, y, index);
    }

    public void EndMarker()
    {
        if (_currentContext != null)
        {
            _currentContext.End();
        }
    }

    /// <summary>
    /// The base renderer includes every point, and subclasses narrow this.
    /// </summary>
    public virtual bool IsPointIncluded(int index)
    {
        return true;
    }
}
