/*
 * Turns a grid point series into impulse data: one stem for each grid cell, placed at the cell's X
 * and Z coordinates with the height from the heightmap, laid out row by row. The four cached
 * arrays are handed out in the result, so the next call overwrites them.
 */
namespace SciChart.Charting3D.Visuals.RenderableSeries.Impulse
{
    using SciChart.Charting3D.Extensions;
    using SciChart.Charting3D.Model;
    using SciChart.Charting3D.Primitives;
    using SciChart.Charting3D.RenderableSeries;

    /// <summary>
    /// The impulse helper for grid data: a stem at the X, height and Z of each grid cell, row by
    /// row, in the series stroke, with the point marker's fill at its top.
    /// </summary>
    public class ImpulseUniformGridSceneEntityHelper : BaseGridMeshSceneEntityHelper<ImpulseRenderableSeries3D, Point3DXyzData>
    {
        private float[] _lastXCoords;
        private float[] _lastZCoords;
        private uint[] _lastColors;
        private uint[] _lastPointColors;

        public override void GetPoints3DData(ImpulseRenderableSeries3D renderableSeries, IPointSeries3D pointSeries, IRenderPassInfo3D rpi, out Point3DXyzData data)
        {
            GetPoints3DHeightmapData(renderableSeries, pointSeries, rpi, out var heightmap);
            var points = (IGridPointSeries3D)pointSeries;
            var count = points.CountX * points.CountZ;
            // Each array holds CountX times CountZ entries and is replaced only when that count
            // changes; for example, a grid 3 wide and 2 deep gives 6 entries.
            _lastXCoords = _lastXCoords.UpdateArray(_lastXCoords?.Length != count, () => new float[count]);
            _lastZCoords = _lastZCoords.UpdateArray(_lastZCoords?.Length != count, () => new float[count]);
            _lastColors = _lastColors.UpdateArray(_lastColors?.Length != count, () => new uint[count]);
            _lastPointColors = _lastPointColors.UpdateArray(_lastPointColors?.Length != count, () => new uint[count]);

            var stroke = renderableSeries.Stroke.ToArgb();
            // Without a point marker, the tops of the stems take the stroke colour.
            var pointColor = renderableSeries.PointMarker?.Fill.ToArgb() ?? stroke;
            for (var z = 0; z < points.CountZ; z++)
            {
                for (var x = 0; x < points.CountX; x++)
                {
                    // The index is row-major: in a grid 3 wide, x=1 and z=1 give 1*3+1=4, the same
                    // layout that the heights use.
                    var index = z * points.CountX + x;
                    _lastXCoords[index] = (float)rpi.XCalc.GetCoordinate(points.GetX(x));
                    _lastZCoords[index] = (float)rpi.ZCalc.GetCoordinate(points.GetZ(z));
                    _lastColors[index] = stroke;
                    _lastPointColors[index] = pointColor;
                }
            }

            // Dimensions are given X first, then Z, and YCoords takes the heightmap's height array
            // as it is.
            data = new Point3DXyzData
            {
                Dimensions = new[] { points.CountX, points.CountZ },
                XCoords = _lastXCoords,
                YCoords = heightmap.HeightCoords,
                ZCoords = _lastZCoords,
                MainColors = _lastColors,
                PointsColors = _lastPointColors,
            };
        }
    }
}
