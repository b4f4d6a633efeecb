/*
 * Nine legend positions: four corners, four edges, and Inside; TopLeft is zero and is the default.
 */
namespace SciChart.Charting.ChartModifiers
{
    public enum LegendPlacement
    {
        TopLeft = 0,
        TopRight = 1,
        BottomLeft = 2,
        BottomRight = 3,
        Top = 4,
        Bottom = 5,
        Left = 6,
        Right = 7,
        Inside = 8,
    }
}
