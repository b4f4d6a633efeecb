/*
 * Sets which titles an axis plane draws: both, none, or only local X or local Y.
 */
namespace SciChart.Charting3D.Visuals.Axis
{
    public enum AxisPlaneDrawTitlesMode
    {
        AxisPlaneDrawTitlesBoth = 0,
        AxisPlaneDrawTitlesHidden = 1,
        AxisPlaneDrawTitlesLocalX = 2,
        AxisPlaneDrawTitlesLocalY = 3
    }
}
