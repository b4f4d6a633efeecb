namespace SciChart.Charting.Visuals.Annotations
{
    /// <summary>
    /// Where an annotation or a label sits on its point, vertically: Auto leaves it to the one who
    /// places it.
    /// </summary>
    public enum VerticalAnchorPoint
    {
        Top,
        Center,
        Bottom,
        Auto,
    }

    public enum HorizontalAnchorPoint
    {
        Left,
        Center,
        Right,
    }
}
