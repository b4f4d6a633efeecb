/*
 * Adapts grid (height-map) 3D data to the scene-entity helper contract. ToPointSeries turns a
 * renderable series' grid data series into a grid point series, and GetDataValues flattens that
 * into vertex positions. HitTest reads an entity id and an X/Z cell index from the scene entity at
 * a screen point. GetXyzDataValue then maps that cell back to data coordinates through the last
 * point series, and ToSeriesInfo packages the result. Point series passed in are cast to
 * IGridPointSeries3D, so they must come from a grid data series; no metadata or selection is
 * produced here.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Media3D;
using SciChart.Charting3D.Model;
using SciChart.Charting3D.Model.ChartData;
using SciChart.Charting3D.Primitives;

namespace SciChart.Charting3D.RenderableSeries
{
    public class BaseGridMeshSceneEntityHelper : ISceneEntityHelper
    {
        #region Implementation of ISceneEntityHelper

        public void PerformSelection(IDataSeries3D dataSeries, bool isSelected, List<VertexId> vertexIds)
        {
        }

        /// <summary>
        /// Grid values are stored as Values[zIndex, xIndex]. For example, cell X=2, Z=1 gives
        /// (GetX(2), Values[1,2], GetZ(1)).
        /// </summary>
        public Vector3D? GetXyzDataValue(HitTestInfo3D hitTestInfo, IPointSeries3D lastPointSeries)
        {
            var pointSeries = (IGridPointSeries3D) lastPointSeries;
            var xIndex = hitTestInfo.IjIndices.XIndex;
            var zIndex = hitTestInfo.IjIndices.ZIndex;

            // Both indices must fall inside the grid. A negative or out-of-range index, such as a
            // miss, returns null instead of throwing.
            if (xIndex >= 0)
            {
                if (xIndex < pointSeries.CountX && zIndex >= 0 && zIndex < pointSeries.CountZ)
                {
                    var z = pointSeries.GetZ(zIndex);
                    var y = pointSeries.Values[zIndex, xIndex];
                    var x = pointSeries.GetX(xIndex);
                    return new Vector3D(x, y, z);
                }
            }

            return null;
        }
        

        public IPointMetadata3D GetMetadata(HitTestInfo3D hitTestInfo, IPointSeries3D lastPointSeries)
        {
            return null;
        }

        public IPointSeries3D ToPointSeries(BaseRenderableSeries3D rSeries3D)
        {
            // The 'as' cast yields null for any non-grid data series, so Guard.NotNull reports the
            // wrong data type instead of a later cast failure.
            var dataSeries = (IDataSeries3D)(rSeries3D.DataSeries as IBaseGridDataSeries3D);
            Guard.NotNull(dataSeries, 
                string.Format("{0} expects a DataSeries of type IUniformGridDataSeries3D. Please ensure the correct data type has been set and bound.", rSeries3D.GetType()));

            return dataSeries.ToPointSeries<IGridPointSeries3D>();
        }

        /// <summary>
        /// Vertices are emitted row by row: Z in the outer loop, X in the inner loop. A 3x2 grid
        /// (CountX=3, CountZ=2) yields 6 points, with index = zIndex*CountX + xIndex. The
        /// vertexData argument is always null because grids carry no per-point metadata.
        /// </summary>
        public List<Vector3D> GetDataValues(IPointSeries3D pointSeries, out List<IPointMetadata3D> vertexData)
        {
            var gridPointSeries = (IGridPointSeries3D)pointSeries;
            var dataPointsList = new List<Vector3D>();
            vertexData = null;

            var index = 0;
            for (var zIndex = 0; zIndex < gridPointSeries.CountZ; zIndex++)
            {
                for (var xIndex = 0; xIndex < gridPointSeries.CountX; xIndex++)
                {
                    var z = gridPointSeries.GetZ(zIndex);
                    var y = gridPointSeries.Values[zIndex, xIndex];
                    var x = gridPointSeries.GetX(xIndex);
                    dataPointsList.Add(new Vector3D(x, y, z));
                    index++;
                }
            }

            return dataPointsList;
        }

        public virtual HitTestInfo3D HitTest(Point screenPoint, IBaseSceneEntity baseSceneEntity)
        {
            uint entityId;
            HeightMapIndex heightmapIndex;

            baseSceneEntity.GetSelectionId(screenPoint, out entityId, out heightmapIndex);

            // A hit needs a non-zero entity id that matches this entity, so id 0 (nothing picked)
            // or another series' id counts as a miss.
            var hitTestInfo = new HitTestInfo3D()
                {
                    EntityId = entityId,
                    IsHit = entityId != 0 && entityId == baseSceneEntity.EntityId,
                    IjIndices = heightmapIndex
                };
            return hitTestInfo;
        }

        public virtual SeriesInfo3D ToSeriesInfo(HitTestInfo3D hitTestInfo, IRenderableSeries3D renderableSeries, uint entityId, Func<HitTestInfo3D, Vector3> getVertexAt, 
            Func<Vector3, Vector3> getVertexCoordsAt, Func<HitTestInfo3D, IPointMetadata3D> getMetadataAt)
        {
            // On a miss, the info is returned with only the series, entity id and hit test set.
            var seriesInfo = new SurfaceMeshSeriesInfo3D(renderableSeries, entityId, hitTestInfo);
            if (hitTestInfo.IsHit)
            {
                seriesInfo.Z = hitTestInfo.IjIndices.ZIndex;
                seriesInfo.X = hitTestInfo.IjIndices.XIndex;
                seriesInfo.HitVertex = getVertexAt(hitTestInfo);
                // This runs after HitVertex is set, because the screen coordinates are derived
                // from that vertex.
                seriesInfo.HitVertexCoords = getVertexCoordsAt(seriesInfo.HitVertex);
                seriesInfo.PointMetadata = getMetadataAt(hitTestInfo);
            }

            return seriesInfo;
        }
        #endregion
    }
}
