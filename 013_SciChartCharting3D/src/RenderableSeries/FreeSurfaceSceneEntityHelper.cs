/*
 * Builds the render buffers and hit-test results for a free-surface series whose points form a
 * U-by-V grid. GetPoints3DData converts each grid point's data values to world coordinates
 * measured from the axis origin, fills per-cell palette colors when a mesh palette provider is
 * set, and then fills displacement values. Its arrays are reused while the grid size stays the
 * same, and the returned Point3DXyzDisplacementData refers to those same arrays, so the next call
 * overwrites what an earlier caller holds. HitTest turns a screen point into grid indices.
 * ToSeriesInfo reads data values from the series last passed to GetXyzDataValue, so without an
 * earlier call there it leaves XValue, YValue and ZValue unset.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using SciChart.Charting3D.Extensions;
using SciChart.Charting3D.Model;
using SciChart.Charting3D.Model.ChartData;
using SciChart.Charting3D.Model.DataSeries;
using SciChart.Charting3D.PointMarkers;
using SciChart.Charting3D.Primitives;

namespace SciChart.Charting3D.RenderableSeries
{
    public class FreeSurfaceSceneEntityHelper : ISceneEntityHelper<FreeSurfaceRenderableSeries3D, Point3DXyzDisplacementData>
    {
        /// <summary>
        /// Set only by GetXyzDataValue and read by ToSeriesInfo.
        /// </summary>
        private IPointSeries3D _lastPointSeries;
        /// <summary>
        /// Coordinate buffers are kept between GetPoints3DData calls and reallocated only when
        /// UCount * VCount changes.
        /// </summary>
        private float[] _lastXCoords;
        private float[] _lastYCoords;
        private float[] _lastZCoords;
        private float[] _lastDisplacementCoords;
        /// <summary>
        /// Holds one ARGB color per cell when a palette provider is set, otherwise an empty array.
        /// </summary>
        private uint[] _lastColors;

        /// <summary>
        /// Selection has no effect for this series.
        /// </summary>
        public void PerformSelection(IDataSeries3D dataSeries, bool isSelected, List<VertexId> vertexIds) { }

        public Vector3D? GetXyzDataValue(HitTestInfo3D hitTestInfo, IPointSeries3D lastPointSeries)
        {
            _lastPointSeries = lastPointSeries;

            // The cast throws for a series of another type; hit-test XIndex is the U index and
            // ZIndex is the V index, and an index outside the grid gives null instead of throwing.
            var heightMapDataSeries = (IFreeSurfacePointSeries3D) lastPointSeries;
            var uIndex = hitTestInfo.IjIndices.XIndex;
            var vIndex = hitTestInfo.IjIndices.ZIndex;
            if (uIndex >= 0 && uIndex < heightMapDataSeries.UCount && vIndex >= 0 && vIndex < heightMapDataSeries.VCount)
            {
                heightMapDataSeries.GetValueWithOffsetAsDouble(uIndex, vIndex, out var xData, out var yData, out var zData);
                return new Vector3D(xData, yData, zData);
            }

            return null;
        }

        /// <summary>
        /// This series supplies no point metadata, so the result is always null.
        /// </summary>
        public IPointMetadata3D GetMetadata(HitTestInfo3D hitTestInfo, IPointSeries3D lastPointSeries)
        {
            return null;
        }

        public IPointSeries3D ToPointSeries(BaseRenderableSeries3D rSeries3D)
        {
            var dataSeries = rSeries3D.DataSeries as IFreeSurfaceDataSeries3D;
            // The `as` cast yields null both for a missing series and for one of another type, and
            // either case goes to Guard with a message naming the expected type.
            Guard.NotNull(dataSeries, $"{rSeries3D.GetType()} expects a DataSeries of type IFreeSurfaceDataSeries3D. Please ensure the correct data type has been set and bound.");

            return dataSeries.ToPointSeries<IFreeSurfacePointSeries3D>();
        }

        public void GetPoints3DData(FreeSurfaceRenderableSeries3D renderableSeries, IPointSeries3D pointSeries, IRenderPassInfo3D rpi, out Point3DXyzDisplacementData data)
        {
            var pointMarker = renderableSeries.PointMarker;
            // Cells where the provider returns no color get this fill, which is 0 when there is no
            // point marker.
            var fillColor = pointMarker != null ? pointMarker.Fill.ToArgb() : 0;
            var points = (IFreeSurfacePointSeries3D) pointSeries;

            // Buffers are row-major by V. For UCount 4 and VCount 3 the count is 12, and cell (u
            // 1, v 2) lands at 2 * 4 + 1 = 9.
            int count = points.UCount * points.VCount;
            _lastXCoords = _lastXCoords?.Length == count ? _lastXCoords : new float[count];
            _lastYCoords = _lastYCoords?.Length == count ? _lastYCoords : new float[count];
            _lastZCoords = _lastZCoords?.Length == count ? _lastZCoords : new float[count];
            _lastDisplacementCoords = _lastDisplacementCoords?.Length == count ? _lastDisplacementCoords : new float[count];

            var paletteProvider = renderableSeries.PaletteProvider as ISurfaceMeshPaletteProvider3D;
            var paletteProviderExists = paletteProvider != null;
            // Without a provider, Colors stays a zero-length array.
            var colorsCount = paletteProviderExists ? count : 0;
            _lastColors = _lastColors?.Length == colorsCount ? _lastColors : new uint[colorsCount];

            // Coordinates are stored relative to where data value 0 falls on each axis. If X maps
            // 0 to 50 and 3 to 80, then x = 3 is stored as 30.
            float xDataOrigin = (float) rpi.XCalc.GetCoordinate(0);
            float yDataOrigin = (float) rpi.YCalc.GetCoordinate(0);
            float zDataOrigin = (float) rpi.ZCalc.GetCoordinate(0);

            var parentSurface = renderableSeries.GetParentSurface();

            if (parentSurface.EnableMultiThreadedRendering)
            {
                // Each V row writes its own index range, so parallel rows never share an array
                // slot; the palette provider is called from worker threads in this branch.
                Parallel.For(0, points.VCount, vIndex =>
                {
                    double v = points.GetV(vIndex);
                    for (int uIndex = 0; uIndex < points.UCount; uIndex++)
                    {
                        double u = points.GetU(uIndex);
                        points.GetValueAsDouble(u, v, out var x, out var y, out var z);

                        int index = vIndex * points.UCount + uIndex;
                        _lastXCoords[index] = (float) rpi.XCalc.GetCoordinate(x) - xDataOrigin;
                        _lastYCoords[index] = (float) rpi.YCalc.GetCoordinate(y) - yDataOrigin;
                        _lastZCoords[index] = (float) rpi.ZCalc.GetCoordinate(z) - zDataOrigin;

                        if (paletteProviderExists)
                        {
                            var color = paletteProvider.OverrideCellColor(renderableSeries, uIndex, vIndex);
                            _lastColors[index] = color.HasValue ? color.Value.ToArgb() : fillColor;
                        }
                    }
                });
            }
            else
            {
                // Same work as the parallel branch, done on the calling thread.
                for (int vIndex = 0; vIndex < points.VCount; vIndex++)
                {
                    double v = points.GetV(vIndex);
                    for (int uIndex = 0; uIndex < points.UCount; uIndex++)
                    {
                        double u = points.GetU(uIndex);
                        points.GetValueAsDouble(u, v, out var x, out var y, out var z);

                        int index = vIndex * points.UCount + uIndex;
                        _lastXCoords[index] = (float) rpi.XCalc.GetCoordinate(x) - xDataOrigin;
                        _lastYCoords[index] = (float) rpi.YCalc.GetCoordinate(y) - yDataOrigin;
                        _lastZCoords[index] = (float) rpi.ZCalc.GetCoordinate(z) - zDataOrigin;

                        if (paletteProviderExists)
                        {
                            var color = paletteProvider.OverrideCellColor(renderableSeries, uIndex, vIndex);
                            _lastColors[index] = color.HasValue ? color.Value.ToArgb() : fillColor;
                        }
                    }
                }
            }

            // Runs after the coordinates are filled. When the series is not displaceable, the
            // displacement buffer is cleared.
            UpdateDisplacementMapCoordinates(renderableSeries, points, rpi);

            // The arrays are handed out as they are, not copied.
            data = new Point3DXyzDisplacementData()
            {
                XCoords = _lastXCoords,
                YCoords = _lastYCoords,
                ZCoords = _lastZCoords,
                DisplacementCoords = _lastDisplacementCoords,
                Colors = _lastColors,
                Dimensions = new int[] { points.UCount, points.VCount }
            };

        }

        /// <summary>
        /// For a displaceable series, each grid value is converted through a DisplacementValueCalc
        /// built from the series' displacement axes, the axis calculators and the world dimensions;
        /// any other series gets zeros. The buffer must already have been sized by GetPoints3DData,
        /// and uIndex + vIndex * UCount is the same row-major slot used there.
        /// </summary>
        public float[] UpdateDisplacementMapCoordinates(FreeSurfaceRenderableSeries3D renderableSeries, IFreeSurfacePointSeries3D points, IRenderPassInfo3D rpi)
        {
            if (points is IDisplaceableFreeSurfacePointSeries displaceableSeries)
            {
                var displacementCalc = new DisplacementValueCalc(displaceableSeries.DisplacementAxes, rpi.XCalc, rpi.YCalc, rpi.ZCalc, rpi.WorldDimensions);
                for (int vIndex = 0; vIndex < points.VCount; vIndex++)
                {
                    for (int uIndex = 0; uIndex < points.UCount; uIndex++)
                    {
                        int index = uIndex + vIndex * points.UCount;
                        _lastDisplacementCoords[index] = (float) displacementCalc.GetCoordinate(displaceableSeries[uIndex, vIndex]);
                    }
                }
            }
            else
            {
                Array.Clear(_lastDisplacementCoords, 0, _lastDisplacementCoords.Length);
            }

            return _lastDisplacementCoords;
        }
        
        /// <summary>
        /// Asks the entity which entity id and grid index lie under the screen point. A hit is
        /// reported only when that id is this entity's own; a null entity or another id gives
        /// HitTestInfo3D.Empty.
        /// </summary>
        public virtual HitTestInfo3D HitTest(Point screenPoint, IBaseSceneEntity baseSceneEntity)
        {
            var hitTestInfo = HitTestInfo3D.Empty;
            if (baseSceneEntity != null)
            {
                baseSceneEntity.GetSelectionId(screenPoint, out uint entityId, out HeightMapIndex heightMapIndex);
                if (entityId == baseSceneEntity.EntityId)
                {
                    hitTestInfo = new HitTestInfo3D
                    {
                        IsHit = true,
                        IjIndices = heightMapIndex,
                        EntityId = entityId
                    };
                }
            }

            return hitTestInfo;
        }

        /// <summary>
        /// X and Z carry the U and V grid indices rather than data values. The vertex and its
        /// coordinates come from the supplied callbacks, and data values are added only when both
        /// indices fall inside the recorded series' grid.
        /// </summary>
        public virtual SeriesInfo3D ToSeriesInfo(HitTestInfo3D hitTestInfo,
            IRenderableSeries3D renderableSeries, uint entityId, Func<HitTestInfo3D, Vector3D> getVertexAt,
            Func<Vector3D, Vector3> getVertexCoordsAt, Func<HitTestInfo3D, IPointMetadata3D> getMetadataAt)
        {
            var seriesInfo = new SurfaceMeshSeriesInfo3D(renderableSeries, entityId, hitTestInfo);
            if (hitTestInfo.IsHit)
            {
                seriesInfo.Z = hitTestInfo.IjIndices.ZIndex;
                seriesInfo.PointMetadata = getMetadataAt(hitTestInfo);
                seriesInfo.X = hitTestInfo.IjIndices.XIndex;
                seriesInfo.HitVertex = getVertexAt(hitTestInfo);
                seriesInfo.HitVertexCoords = getVertexCoordsAt(seriesInfo.HitVertex);

                // A recorded series of another type makes this cast throw; a null one stays null
                // and skips the value lookup.
                var freeSurfaceSeries = (IFreeSurfacePointSeries3D)_lastPointSeries;
                if (freeSurfaceSeries != null && seriesInfo.X >= 0 && seriesInfo.X < freeSurfaceSeries.UCount && seriesInfo.Z >= 0 && seriesInfo.Z < freeSurfaceSeries.VCount)
                {
                    var hitSeries = _lastPointSeries;
                    seriesInfo.XValue = hitSeries.GetXValue(seriesInfo.X, seriesInfo.Z);
                    seriesInfo.YValue = hitSeries.GetYValue(seriesInfo.X, seriesInfo.Z);
                    seriesInfo.ZValue = hitSeries.GetZValue(seriesInfo.X, seriesInfo.Z);
                }
            }

            return seriesInfo;
        }
    }
}
