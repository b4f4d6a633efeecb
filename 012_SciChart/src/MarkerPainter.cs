internal interface MarkerPainter
{
    bool IsPointIncluded(int index);

    /// <summary>
    /// IsPointIncluded lets a caller choose between BeginMarker and MoveMarkerTo for an index.
    /// </summary>
    void BeginMarker(double xValue, double yValue, double x, double y, int index);

    void MoveMarkerTo(double xValue, double yValue, double x, double y, int index);

    void EndMarker();
}
