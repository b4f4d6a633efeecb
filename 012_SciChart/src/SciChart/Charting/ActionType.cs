/*
 * Two interaction kinds, pan and zoom; Pan is zero and is the default.
 */
namespace SciChart.Charting
{
    public enum ActionType
    {
        Pan = 0,
        Zoom = 1,
    }
}
