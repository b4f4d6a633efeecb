using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Media3D;
using SciChart.Charting3D.Extensions;
using SciChart.Charting3D.Model;
using SciChart.Charting3D.Model.ChartData;
using SciChart.Charting3D.Primitives;

namespace SciChart.Charting3D.RenderableSeries
{
    /// <summary>
    /// The part of a helper that grid-shaped series share: a point is addressed by its (XIndex,
    /// ZIndex) cell from the engine's height-map selection, not by a vertex id, and grid points
    /// carry no metadata. The render data is each series' own.
    /// </summary>
    public abstract class BaseGridMeshSceneEntityHelper<TRenderableSeries, TData> : ISceneEntityHelper<TRenderableSeries, TData>
        where TRenderableSeries : BaseRenderableSeries3D
    {
        /// <summary>
        /// Set by GetXyzDataValue and read by ToSeriesInfo, so the values shown come from the point
        /// series of the last hit.
        /// </summary>
        protected IPointSeries3D _lastPointSeries;

        public void PerformSelection(IDataSeries3D dataSeries, bool isSelected, List<VertexId> vertexIds)
        {
        }

        public Vector3D? GetXyzDataValue(HitTestInfo3D hitTestInfo, IPointSeries3D lastPointSeries)
        {
            _lastPointSeries = lastPointSeries;
            var points = (IGridPointSeries3D)lastPointSeries;
            var xIndex = hitTestInfo.IjIndices.XIndex;
            var zIndex = hitTestInfo.IjIndices.ZIndex;

            // Values is indexed [z, x], so the Z index selects the row.
            if (xIndex >= 0 && xIndex < points.CountX && zIndex >= 0 && zIndex < points.CountZ)
            {
                return new Vector3D(points.GetX(xIndex), points.Values[zIndex, xIndex], points.GetZ(zIndex));
            }

            return null;
        }

        public IPointMetadata3D GetMetadata(HitTestInfo3D hitTestInfo, IPointSeries3D lastPointSeries)
        {
            return null;
        }

        public IPointSeries3D ToPointSeries(BaseRenderableSeries3D rSeries3D)
        {
            var gridDataSeries = rSeries3D.DataSeries as IBaseGridDataSeries3D;
            Guard.NotNull(gridDataSeries,
                $"{rSeries3D.GetType()} expects a DataSeries of type IUniformGridDataSeries3D. Please ensure the correct data type has been set and bound.");

            return gridDataSeries.ToPointSeries<IGridPointSeries3D>();
        }

        private float[] _lastHeights;

        public abstract void GetPoints3DData(TRenderableSeries renderableSeries, IPointSeries3D pointSeries, IRenderPassInfo3D rpi, out TData data);

        /// <summary>
        /// The height of each cell as a Y coordinate, row by row, CountX cells a row. The output
        /// shares the cached array, so the next call overwrites what it handed out.
        /// </summary>
        protected void GetPoints3DHeightmapData(TRenderableSeries renderableSeries, IPointSeries3D pointSeries, IRenderPassInfo3D rpi, out HeightmapData data)
        {
            var points = (IGridPointSeries3D)pointSeries;
            var count = points.CountX * points.CountZ;
            _lastHeights = _lastHeights.UpdateArray(_lastHeights?.Length != count, () => new float[count]);
            for (var z = 0; z < points.CountZ; z++)
            {
                for (var x = 0; x < points.CountX; x++)
                {
                    _lastHeights[z * points.CountX + x] = (float)rpi.YCalc.GetCoordinate(points.Values[z, x]);
                }
            }

            data = new HeightmapData { HeightCoords = _lastHeights, CountX = points.CountX, CountZ = points.CountZ };
        }

        /// <summary>
        /// A hit is a cell of this entity under the point; the engine gives the cell's indices.
        /// </summary>
        public virtual HitTestInfo3D HitTest(Point screenPoint, IBaseSceneEntity baseSceneEntity)
        {
            baseSceneEntity.GetSelectionId(screenPoint, out uint entityId, out HeightMapIndex heightMapIndex);
            if (entityId == 0 || entityId != baseSceneEntity.EntityId)
            {
                return HitTestInfo3D.Empty;
            }

            return new HitTestInfo3D { IsHit = true, EntityId = entityId, IjIndices = heightMapIndex };
        }

        public virtual SeriesInfo3D ToSeriesInfo(HitTestInfo3D hitTestInfo, IRenderableSeries3D renderableSeries, uint entityId,
            Func<HitTestInfo3D, Vector3D> getVertexAt, Func<Vector3D, Vector3> getVertexCoordsAt, Func<HitTestInfo3D, IPointMetadata3D> getMetadataAt)
        {
            var seriesInfo = new SurfaceMeshSeriesInfo3D(renderableSeries, entityId, hitTestInfo);
            if (hitTestInfo.IsHit)
            {
                seriesInfo.X = hitTestInfo.IjIndices.XIndex;
                seriesInfo.Z = hitTestInfo.IjIndices.ZIndex;
                // The coordinates are worked out from the vertex just found, so this order holds.
                seriesInfo.HitVertex = getVertexAt(hitTestInfo);
                seriesInfo.HitVertexCoords = getVertexCoordsAt(seriesInfo.HitVertex);
                seriesInfo.PointMetadata = getMetadataAt(hitTestInfo);

                var points = _lastPointSeries as IGridPointSeries3D;
                if (points != null && seriesInfo.X >= 0 && seriesInfo.X < points.CountX && seriesInfo.Z >= 0 && seriesInfo.Z < points.CountZ)
                {
                    // X and Z depend on one index each, so -1 stands in for the unused one.
                    seriesInfo.XValue = points.GetXValue(seriesInfo.X, -1);
                    seriesInfo.YValue = points.GetYValue(seriesInfo.Z, seriesInfo.X);
                    seriesInfo.ZValue = points.GetZValue(seriesInfo.Z, -1);
                }
            }

            return seriesInfo;
        }
    }
}
