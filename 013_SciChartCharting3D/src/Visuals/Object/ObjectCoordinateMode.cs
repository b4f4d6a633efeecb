/*
 * Coordinate space for placing an object: world, data or relative.
 */
namespace SciChart.Charting3D.Visuals.Object
{
    using System;

    public enum ObjectCoordinateMode
    {
        WorldCoordinates,
        DataCoordinates,
        Relative
    }
}
