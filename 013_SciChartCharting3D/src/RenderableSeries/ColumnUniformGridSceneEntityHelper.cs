/*
 * Builds the column geometry for a uniform grid series and maps screen hits back to grid cells and
 * data values. GetPoints3DData turns each of the CountX by CountZ grid cells into screen x, y and
 * z coordinates, plus ARGB colors when needed, in arrays that are kept between calls.
 * GetDataPointWidth sizes the columns from the spacing of those coordinates. HitTest turns a
 * screen point into a vertex id and grid indices. GetXyzDataValue reads the data at those indices
 * and stores the point series it was given. ToSeriesInfo reads that stored series, so its X, Y and
 * Z value fields stay unset until GetXyzDataValue has run at least once.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Media3D;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals;
using SciChart.Charting3D.Extensions;
using SciChart.Charting3D.Model;
using SciChart.Charting3D.Model.ChartData;
using SciChart.Charting3D.Model.DataSeries;
using SciChart.Charting3D.PointMarkers;
using SciChart.Charting3D.Primitives;

namespace SciChart.Charting3D.RenderableSeries
{
    public class ColumnUniformGridSceneEntityHelper : IColumnSceneEntityHelper
    {
        /// <summary>
        /// Set by GetXyzDataValue and read by ToSeriesInfo; it is null until the first value
        /// lookup.
        /// </summary>
        private IPointSeries3D _lastPointSeries;

        /// <summary>
        /// Screen coordinates for each cell, stored row by row (index = zIndex * CountX + xIndex).
        /// Point3DXyzData is handed these same arrays, so the next GetPoints3DData call overwrites
        /// data returned earlier.
        /// </summary>
        private float[] _lastXCoords;
        private float[] _lastYCoords;
        private float[] _lastZCoords;
        /// <summary>
        /// Has length zero when neither a point marker nor a fill palette provider is set.
        /// </summary>
        private uint[] _lastColors;

        public float GetDataPointWidth(Point3DXyzData data, ICoordinateCalculator<double> xCalc, double xWidthFraction,
            ICoordinateCalculator<double> zCalc, double zWidthFraction, int gridStride)
        {
            var width = 0.0;

            AssertWidthFraction(xWidthFraction);
            AssertWidthFraction(zWidthFraction);

            // The spacing path needs a grid of at least 2 by 2. If gridStride equals CountX, index
            // gridStride + 1 is the cell at row 1, column 1, whose z value belongs to the second
            // row.
            if (data.XCoords.Length > gridStride && data.Dimensions[0] > 1 && data.Dimensions[1] > 1)
            {
                var xCoord = data.XCoords[0];
                var xNeighbour = data.XCoords[1];
                var zCoord = data.ZCoords[0];
                var zNeighbour = data.ZCoords[gridStride + 1];

                // Taking the smaller width keeps columns inside the cell in both directions. For
                // example, an x spacing of 10 and a z spacing of 8, both with fraction 0.5, give
                // min(5, 4) = 4.
                width = Math.Min(Math.Abs(xNeighbour - xCoord) * xWidthFraction,
                    Math.Abs(zNeighbour - zCoord) * zWidthFraction);
            }
            else
            {
                // A single row or column has no neighbour to measure against, so the width becomes
                // a fraction of each axis calculator's Size.
                width = Math.Min(xCalc.Size * xWidthFraction, zCalc.Size * zWidthFraction);
            }

            return (float) width;
        }

        /// <summary>
        /// Both width methods call this, so a fraction outside 0 to 1 throws before any width is
        /// computed.
        /// </summary>
        private static void AssertWidthFraction(double widthFraction)
        {
            if (widthFraction < 0 || widthFraction > 1.0)
                throw new ArgumentException("WidthFraction should be between 0.0 and 1.0 inclusive");
        }

        /// <summary>
        /// The body is empty, so selection changes nothing for grid columns.
        /// </summary>
        public void PerformSelection(IDataSeries3D dataSeries, bool isSelected, List<VertexId> vertexIds)
        {
        }

        public Vector3D? GetXyzDataValue(HitTestInfo3D hitTestInfo, IPointSeries3D lastPointSeries)
        {
            // The series is stored before the indices are checked, so ToSeriesInfo sees it even
            // when this call returns null.
            _lastPointSeries = lastPointSeries;
            var points = (IGridPointSeries3D) lastPointSeries;

            int xIndex = hitTestInfo.IjIndices.XIndex;
            int zIndex = hitTestInfo.IjIndices.ZIndex;

            // A miss or an index outside the grid returns null instead of reading Values, which is
            // indexed [z, x].
            if (xIndex >= 0 && xIndex < points.CountX && zIndex >= 0 && zIndex < points.CountZ)
            {
                double x = points.GetX(xIndex);
                double y = points.Values[zIndex, xIndex];
                double z = points.GetZ(zIndex);

                return new Vector3D(x, y, z);
            }

            return null;
        }

        public IPointMetadata3D GetMetadata(HitTestInfo3D hitTestInfo, IPointSeries3D lastPointSeries)
        {
            // Grid columns supply no per-point metadata.
            return null;
        }

        public IPointSeries3D ToPointSeries(BaseRenderableSeries3D rSeries3D)
        {
            // The `as` cast yields null for any other data series type, and that null is the case
            // the guard checks.
            var uniformGridDataSeries = rSeries3D.DataSeries as IBaseGridDataSeries3D;
            Guard.NotNull(uniformGridDataSeries,
                $"{rSeries3D.GetType()} expects a DataSeries of type IUniformGridDataSeries3D. Please ensure the correct data type has been set and bound.");

            return uniformGridDataSeries.ToPointSeries<IGridPointSeries3D>();
        }

        public void GetPoints3DData(ColumnRenderableSeries3D renderableSeries, IPointSeries3D pointSeries, IRenderPassInfo3D rpi, out Point3DXyzData data)
        {
            var points = (IGridPointSeries3D) pointSeries;
            var paletteProvider = renderableSeries.PaletteProvider as IFillPaletteProvider3D;
            // A palette provider of any other type counts as none, so colors are only filled when
            // a point marker or a fill palette provider is present.
            var hasColors = renderableSeries.PointMarker != null || paletteProvider != null;

            var count = points.CountX * points.CountZ;
            var colorsCount = hasColors ? count : 0;

            // A null array gives a null length, which never equals count, so the first call always
            // allocates. After that, an array is replaced only when the cell count changes.
            _lastXCoords = _lastXCoords.UpdateArray(_lastXCoords?.Length != count, () => new float[count]);
            _lastYCoords = _lastYCoords.UpdateArray(_lastYCoords?.Length != count, () => new float[count]);
            _lastZCoords = _lastZCoords.UpdateArray(_lastZCoords?.Length != count, () => new float[count]);
            _lastColors = _lastColors.UpdateArray(_lastColors?.Length != colorsCount, () => new uint[colorsCount]);

            if (!renderableSeries.GetParentSurface().EnableMultiThreadedRendering)
            {
                // The single-threaded path fills coordinates and colors in one pass.
                for (int j = 0; j < points.CountZ; j++)
                {
                    for (int i = 0; i < points.CountX; i++)
                    {
                        // For example, with CountX = 4, the cell at j = 2 and i = 1 lands at index
                        // 9.
                        var index = j * points.CountX + i;

                        float x = (float)points.GetX(i);
                        _lastXCoords[index] = (float)rpi.XCalc.GetCoordinate(x);

                        var yCoordinate = (float)points.Values[j, i];
                        _lastYCoords[index] = (float)rpi.YCalc.GetCoordinate(yCoordinate);

                        float z = (float)points.GetZ(j);
                        _lastZCoords[index] = (float)rpi.ZCalc.GetCoordinate(z);

                        if (hasColors)
                        {
                            _lastColors[index] = ColumnSceneEntity
                                .GetVertexColor(index, renderableSeries, paletteProvider, null)
                                .ToArgb();
                        }
                    }
                }
            }
            else
            {
                // Rows run in parallel. Row z writes only indices z * CountX through z * CountX +
                // CountX - 1, so no two tasks touch the same element.
                System.Threading.Tasks.Parallel.For(0, points.CountZ, z =>
                {
                    for (int i = 0; i < points.CountX; i++)
                    {
                        var index = z * points.CountX + i;

                        var xCoordinate = (float) points.GetX(i);
                        _lastXCoords[index] = (float) rpi.XCalc.GetCoordinate(xCoordinate);

                        var yCoordinate = (float) points.Values[z, i];
                        _lastYCoords[index] = (float) rpi.YCalc.GetCoordinate(yCoordinate);

                        float zCoordinate = (float) points.GetZ(z);
                        _lastZCoords[index] = (float) rpi.ZCalc.GetCoordinate(zCoordinate);
                    }
                });

                // Colors are computed after the parallel loop, one by one on the calling thread,
                // using the same row-by-row index.
                if (hasColors)
                {
                    for (int j = 0; j < points.CountZ; j++)
                    {
                        for (int i = 0; i < points.CountX; i++)
                        {
                            var index = j * points.CountX + i;
                            _lastColors[index] = ColumnSceneEntity
                                .GetVertexColor(index, renderableSeries, paletteProvider, null)
                                .ToArgb();
                        }
                    }
                }
            }

            // Dimensions lists CountX first and CountZ second, matching the order in which the
            // arrays are filled.
            data = new Point3DXyzData
            {
                XCoords = _lastXCoords,
                YCoords = _lastYCoords,
                ZCoords = _lastZCoords,
                MainColors = _lastColors,
                Dimensions = new[] { points.CountX, points.CountZ },
            };
        }

        public HitTestInfo3D HitTest(Point screenPoint, IBaseSceneEntity baseSceneEntity)
        {
            // Anything other than a ColumnSceneEntity, or a pick that does not land on this
            // entity, returns Empty.
            var hitResult = HitTestInfo3D.Empty;

            if (baseSceneEntity is ColumnSceneEntity columnSceneEntity)
            {
                baseSceneEntity.GetSelectionId(screenPoint, out uint hitEntityId, out uint hitVertexId);

                // A vertex id of 0 counts as no hit. The hit must also belong to this entity, not
                // to another one drawn in the same scene.
                if (hitVertexId > 0 && hitEntityId == baseSceneEntity.EntityId)
                {
                    hitResult = new HitTestInfo3D
                    {
                        IsHit = true,
                        EntityId = hitEntityId,
                        VertexId = hitVertexId,
                        IjIndices = columnSceneEntity.GetHeightMapIndex((int) hitVertexId),
                    };
                }
            }

            return hitResult;
        }

        /// <summary>
        /// On a miss, the result carries only the series, the entity id and the hit info. On a hit,
        /// the caller's delegates supply the vertex, its coordinates and its metadata.
        /// </summary>
        public SeriesInfo3D ToSeriesInfo(HitTestInfo3D hitTestInfo, IRenderableSeries3D renderableSeries,
            uint entityId,
            Func<HitTestInfo3D, Vector3D> getVertexAt,
            Func<Vector3D, Vector3> getVertexCoordsAt,
            Func<HitTestInfo3D, IPointMetadata3D> getMetadataAt)
        {
            var surfaceMeshSeriesInfo = new SurfaceMeshSeriesInfo3D(renderableSeries, entityId, hitTestInfo);

            if (hitTestInfo.IsHit)
            {
                surfaceMeshSeriesInfo.HitVertex = getVertexAt(hitTestInfo);
                surfaceMeshSeriesInfo.HitVertexCoords = getVertexCoordsAt(surfaceMeshSeriesInfo.HitVertex);
                
                surfaceMeshSeriesInfo.X = hitTestInfo.IjIndices.XIndex;
                surfaceMeshSeriesInfo.Z = hitTestInfo.IjIndices.ZIndex;

                surfaceMeshSeriesInfo.PointMetadata = getMetadataAt(hitTestInfo);

                // This is the series stored by the last GetXyzDataValue call. Casting null gives
                // null, and the check below catches that case.
                var lastPointSeries = (IGridPointSeries3D) this._lastPointSeries;

                if (lastPointSeries != null && surfaceMeshSeriesInfo.X >= 0 && surfaceMeshSeriesInfo.X < lastPointSeries.CountX &&
                    surfaceMeshSeriesInfo.Z >= 0 && surfaceMeshSeriesInfo.Z < lastPointSeries.CountZ)
                {
                    var pSeries = _lastPointSeries;

                    // The x value comes from the X index alone, the z value from the Z index
                    // alone, and the y value from both indices.
                    surfaceMeshSeriesInfo.XValue = pSeries.GetXValue(surfaceMeshSeriesInfo.X, -1);
                    surfaceMeshSeriesInfo.YValue = pSeries.GetYValue(surfaceMeshSeriesInfo.Z, surfaceMeshSeriesInfo.X);
                    surfaceMeshSeriesInfo.ZValue = pSeries.GetZValue(surfaceMeshSeriesInfo.Z, -1);
                }
            }

            return surfaceMeshSeriesInfo;
        }
    }
}
