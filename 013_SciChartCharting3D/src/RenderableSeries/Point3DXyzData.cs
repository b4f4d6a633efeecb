/*
 * Bundles parallel arrays for XYZ points: float coordinates, two uint colour arrays, per-point
 * scales and an int array of dimensions.
 */
namespace SciChart.Charting3D.RenderableSeries
{
    using System.Windows;
    using SciChart.Charting3D.Interop;
    using SciChart.Charting3D.Model;
    using SciChart.Charting3D.Modifiers.Tooltip3D;
    using SciChart.Charting3D.PointMarkers;
    using SciChart.Charting3D.Primitives;
    using SciChart.Charting3D.Visuals;
    using SciChart.Charting3D.Visuals.Axis;
    using SciChart.Charting3D.Visuals.RenderableSeries;
    using SciChart.Core.Extensions;
    using SciChart.Drawing;
    using SciChart.Data.Model;

    /// <summary>
    /// Describes XYZ point data passed to the native renderer
    /// </summary>
    public struct Point3DXyzData
    {
        /// <summary>
        /// Coordinates are floats here, whereas IXyzPointSeries3D reads them as doubles.
        /// </summary>
        public float[] XCoords, YCoords, ZCoords;
        public uint[] MainColors, PointsColors;
        public float[] Scales;
        public int[] Dimensions;
    }
}
