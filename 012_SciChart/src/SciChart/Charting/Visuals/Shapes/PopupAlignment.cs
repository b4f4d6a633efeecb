namespace SciChart.Charting.Visuals.Shapes
{
    /// <summary>
    /// Indicates the alignment of the popup as it points to the point clicked i.e. on the left or right of the hittest point
    /// </summary>
    public enum PopupAlignment
    {
        /// <summary>
        /// Right is the first member, so it is the enum's default value.
        /// </summary>
        Right,
        Left
    }
}
