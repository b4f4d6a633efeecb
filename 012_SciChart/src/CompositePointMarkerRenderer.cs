/// <summary>
/// Combines two marker painters so that each point is drawn by just one of them. A point the
/// overlay includes goes to the overlay, and any other point goes to the primary. A point counts as
/// included if either painter includes it. EndMarker closes both painters, so paths opened on
/// either one are finished. The overlay may be null, and then every point goes to the primary.
/// </summary>
internal class CompositePointMarkerRenderer : MarkerPainter
{
    private MarkerPainter _primaryRenderer;
    private MarkerPainter _overlayRenderer;

    public CompositePointMarkerRenderer(MarkerPainter primaryRenderer, MarkerPainter overlayRenderer)
    {
        _primaryRenderer = primaryRenderer;
        _overlayRenderer = overlayRenderer;
    }

    public bool IsPointIncluded(int index)
    {
        // Like the other members, this allows a null overlay renderer.
        return _primaryRenderer.IsPointIncluded(index) || (_overlayRenderer != null && _overlayRenderer.IsPointIncluded(index));
    }

    public void BeginMarker(double xValue, double yValue, double x, double y, int index)
    {
        // The overlay is checked first, so a point that both painters include is drawn only by the
        // overlay.
        if (_overlayRenderer != null && _overlayRenderer.IsPointIncluded(index))
        {
            _overlayRenderer.BeginMarker(xValue, yValue, x, y, index);
            return;
        }

        _primaryRenderer.BeginMarker(xValue, yValue, x, y, index);
    }

    public void MoveMarkerTo(double xValue, double yValue, double x, double y, int index)
    {
        if (_overlayRenderer != null && _overlayRenderer.IsPointIncluded(index))
        {
            _overlayRenderer.MoveMarkerTo(xValue, yValue, x, y, index);
            return;
        }

        _primaryRenderer.MoveMarkerTo(xValue, yValue, x, y, index);
    }

    public void EndMarker()
    {
        _primaryRenderer.EndMarker();
        _overlayRenderer?.EndMarker();
    }
}
