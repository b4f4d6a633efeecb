/*
 * Adapts XYZ scatter-style 3D data to the scene-entity helper contract. ToPointSeries converts a
 * renderable series' XYZ data series to a point series, and GetDataValues flattens it into
 * parallel lists of positions and optional metadata. HitTest reads an entity id and a vertex id
 * from the scene entity at a screen point. GetXyzDataValue, GetMetadata and PerformSelection map
 * that vertex id back to a data index. Vertex ids are one-based with 0 meaning no vertex, so every
 * lookup subtracts one. The data index then addresses the last point series produced by
 * ToPointSeries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media.Media3D;
using SciChart.Charting3D.Model;
using SciChart.Charting3D.Model.ChartData;
using SciChart.Charting3D.Primitives;
using SciChart.Core.Extensions;

namespace SciChart.Charting3D.RenderableSeries
{
    public class BaseXyzSceneEntityHelper : ISceneEntityHelper
    {
        #region Implementation of ISceneEntityHelper

        public void PerformSelection(IDataSeries3D dataSeries, bool isSelected, List<VertexId> vertexIds)
        {
            var xyzDataSeries = dataSeries as IXyzDataSeries3D;
            if (xyzDataSeries != null)
            {
                // Vertex ids are converted to zero-based data indices, e.g. id 5 becomes index 4.
                // A null list is passed through as null, and non-XYZ data series are ignored.
                xyzDataSeries.PerformSelection(isSelected, vertexIds?.Select(v=>(int)(v.Id-1)).ToList());
            }
        }

        public Vector3D? GetXyzDataValue(HitTestInfo3D hitTestInfo, IPointSeries3D lastPointSeries)
        {
            var pointSeries = (IXyzPointSeries3D)lastPointSeries;
            // Vertex id 0 (no vertex) becomes -1 and fails the range check below, so a miss
            // returns null.
            var vertId = (int)hitTestInfo.VertexId - 1;
            if (vertId >= 0 && vertId < pointSeries.Count)
            {
                double x = pointSeries.XValues[vertId];
                double y = pointSeries.YValues[vertId];
                double z = pointSeries.ZValues[vertId];                
                return new Vector3D(x, y, z);
            }

            return null;
        }

        public IPointMetadata3D GetMetadata(HitTestInfo3D hitTestInfo, IPointSeries3D lastPointSeries)
        {
            var pointSeries = (IXyzPointSeries3D)lastPointSeries;
            var vertId = (int)hitTestInfo.VertexId - 1;

            IPointMetadata3D metadata = null;

            // Metadata is optional. It is returned only when the W array exists and has an entry
            // for this index; otherwise the result is null.
            if(!pointSeries.WValues.IsNullOrEmpty())
            {
                if(vertId >= 0 && vertId < pointSeries.WValues.Length)
                {                    
                    metadata = pointSeries.WValues[vertId];
                }
            }
            
            return metadata;
        }

        public IPointSeries3D ToPointSeries(BaseRenderableSeries3D rSeries3D)
        {
            var dataSeries = (IDataSeries3D) (rSeries3D.DataSeries as IXyzDataSeries3D);

            Guard.NotNull(dataSeries,
                string.Format(
                    "{0} expects a DataSeries of type IXyzDataSeries3D. Please ensure the correct data type has been set and bound.",
                    rSeries3D.GetType()));

            return dataSeries.ToPointSeries<IXyzPointSeries3D>();
        }

        public List<Vector3D> GetDataValues(IPointSeries3D pointSeries, out List<IPointMetadata3D> vertexData)
        {
            var xyzPointSeries = (IXyzPointSeries3D)pointSeries;
            var dataPointsList = new List<Vector3D>();
            // Metadata is kept parallel to the positions, one entry per point, with null where
            // WValues is missing or shorter than the point count.
            vertexData = new List<IPointMetadata3D>();

            for (var i = 0; i < xyzPointSeries.Count; i++)
            {
                double x = xyzPointSeries.XValues[i];
                double y = xyzPointSeries.YValues[i];
                double z = xyzPointSeries.ZValues[i];

                var metadata = xyzPointSeries.WValues != null && i < xyzPointSeries.WValues.Length ? xyzPointSeries.WValues[i] : null;

                dataPointsList.Add(new Vector3D(x, y, z));
                vertexData.Add(metadata);
            }

            // With no points the metadata list becomes null, matching the grid helper that never
            // supplies metadata.
            if (vertexData.Count == 0)
            {
                vertexData = null;
            }

            return dataPointsList;
        }

        public HitTestInfo3D HitTest(Point screenPoint, IBaseSceneEntity baseSceneEntity)
        {
            uint entityId;
            uint vertexId;
            baseSceneEntity.GetSelectionId(screenPoint, out entityId, out vertexId);

            HitTestInfo3D hitTestInfo = new HitTestInfo3D
                {
                    IsHit = vertexId > 0 && entityId == baseSceneEntity.EntityId,
                    VertexId = vertexId,
                    EntityId = entityId
                };
            return hitTestInfo;
        }

        public virtual SeriesInfo3D ToSeriesInfo(HitTestInfo3D hitTestInfo, IRenderableSeries3D renderableSeries, uint entityId, 
            Func<HitTestInfo3D, Vector3> getVertexAt, Func<Vector3, Vector3> getVertexCoords, Func<HitTestInfo3D, IPointMetadata3D> getMetadataAt)
        {
            var seriesInfo = new BaseXyzSeriesInfo3D(renderableSeries, entityId, hitTestInfo);

            if (hitTestInfo.IsHit)
            {
                seriesInfo.VertexId = hitTestInfo.VertexId;
                seriesInfo.HitVertex = getVertexAt(hitTestInfo);
                seriesInfo.PointMetadata = getMetadataAt(hitTestInfo);
                // This must follow the HitVertex assignment, since the screen coordinates are
                // computed from that vertex.
                seriesInfo.HitVertexCoords = getVertexCoords(seriesInfo.HitVertex);
            }

            return seriesInfo;
        }
        #endregion
    }
}
