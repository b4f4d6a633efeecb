namespace SciChart.Charting3D.Axis
{
    /// <summary>
    /// Default and None share the value 0, so they compare equal and a switch cannot have a case
    /// for each.
    /// </summary>
    public enum AxisSideClipping
    {
        Default = 0,
        None = 0,
        VisibleRange = 1,
    }
}
