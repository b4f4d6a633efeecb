using SciChart.Core.Messaging;

namespace SciChart.Charting.Visuals
{
    /// <summary>
    /// How a surface maps its X and Y values onto the screen.
    /// </summary>
    public enum CoordinateSystem
    {
        Cartesian,
        Polar
    }

    /// <summary>
    /// Published on a surface's message hub when its coordinate system changes.
    /// </summary>
    public class CoordinateSystemMessage : LoggedMessageBase
    {
        public CoordinateSystemMessage(object sender, CoordinateSystem coordinateSystem)
            : base(sender)
        {
            CoordinateSystem = coordinateSystem;
        }

        public CoordinateSystem CoordinateSystem { get; private set; }
    }
}
