namespace SciChart.Charting3D.Axis
{
    /// <summary>
    /// How the plane at one end of an axis clips what is drawn: Default as the axis sees fit,
    /// None not at all, VisibleRange at the end of the visible range.
    /// </summary>
    public enum AxisSideClipping
    {
        Default = 0,
        None = 2,
        VisibleRange = 1,
    }
}
