using SciChart.Charting3D.Extensions;
using SciChart.Charting3D.Model;
using SciChart.Charting3D.Primitives;

namespace SciChart.Charting3D.RenderableSeries
{
    /// <summary>
    /// Builds the buffers of a surface mesh: the height of each grid cell, its X and Z position,
    /// and its colour from an <see cref="ISurfaceMeshPaletteProvider3D"/> when one is set. All are
    /// laid out row by row, CountX cells a row.
    /// </summary>
    public class SurfaceMeshSceneEntityHelper : BaseGridMeshSceneEntityHelper<SurfaceMeshRenderableSeries3D, HeightmapOffsetsXZData>
    {
        private float[] _lastOffsetsXZ;
        private uint[] _lastCellColors;

        /// <summary>
        /// The output shares the cached arrays, so the next call overwrites what it handed out.
        /// </summary>
        public override void GetPoints3DData(SurfaceMeshRenderableSeries3D renderableSeries, IPointSeries3D pointSeries, IRenderPassInfo3D rpi, out HeightmapOffsetsXZData data)
        {
            GetPoints3DHeightmapData(renderableSeries, pointSeries, rpi, out var heightmap);
            var points = (IGridPointSeries3D)pointSeries;
            var paletteProvider = renderableSeries.PaletteProvider as ISurfaceMeshPaletteProvider3D;
            var count = points.CountX * points.CountZ;
            var colorsCount = paletteProvider != null ? count : 0;

            // Two offsets a cell: its X and its Z coordinate.
            _lastOffsetsXZ = _lastOffsetsXZ.UpdateArray(_lastOffsetsXZ?.Length != 2 * count, () => new float[2 * count]);
            _lastCellColors = _lastCellColors.UpdateArray(_lastCellColors?.Length != colorsCount, () => new uint[colorsCount]);

            for (var z = 0; z < points.CountZ; z++)
            {
                var zCoord = (float)rpi.ZCalc.GetCoordinate(points.GetZ(z));
                for (var x = 0; x < points.CountX; x++)
                {
                    var index = z * points.CountX + x;
                    _lastOffsetsXZ[2 * index] = (float)rpi.XCalc.GetCoordinate(points.GetX(x));
                    _lastOffsetsXZ[2 * index + 1] = zCoord;
                    if (paletteProvider != null)
                    {
                        // A cell the provider leaves alone takes no colour of its own (0).
                        _lastCellColors[index] = paletteProvider.OverrideCellColor(renderableSeries, x, z)?.ToArgb() ?? 0u;
                    }
                }
            }

            data = new HeightmapOffsetsXZData
            {
                HeightCoords = heightmap.HeightCoords,
                OffsetsXZCoords = _lastOffsetsXZ,
                CellColors = _lastCellColors,
                CountX = points.CountX,
                CountZ = points.CountZ,
            };
        }
    }
}
