/*
 * Tooltip projection choices: none, crosshair or angular, numbered 0 to 2.
 */
namespace SciChart.Charting3D.Modifiers.Tooltip3D
{
    public enum ProjectionMode
    {
        None = 0,

        Crosshair = 1,

        Angular = 2,
    }
}
