/*
 * Supplies waterfall series with heightmap data and turns a screen point into hit-test and series
 * info. GetPoints3DData hands extraction to the base heightmap routine. HitTest reads the
 * selection ids under the point and maps the vertex to grid indices. ToSeriesInfo then uses those
 * indices to fill in the vertex, metadata and data values.
 */
namespace SciChart.Charting3D.Visuals.RenderableSeries.Waterfall
{
    using System;
    using System.Windows;
    using System.Windows.Media.Media3D;

    using SciChart.Charting3D.Model;
    using SciChart.Charting3D.Model.ChartData;
    using SciChart.Charting3D.Model.DataSeries;
    using SciChart.Charting3D.Primitives;
    using SciChart.Charting3D.RenderableSeries;

    public class WaterfallSceneEntityHelper : BaseGridMeshSceneEntityHelper<WaterfallRenderableSeries3D, HeightmapData>
    {
        public override void GetPoints3DData(WaterfallRenderableSeries3D renderableSeries, IPointSeries3D pointSeries, IRenderPassInfo3D rpi, out HeightmapData data)
        {
            this.GetPoints3DHeightmapData(renderableSeries, pointSeries, rpi, out data);
        }

        public override HitTestInfo3D HitTest(Point screenPoint, IBaseSceneEntity baseSceneEntity)
        {
            var hitTestResult = HitTestInfo3D.Empty;

            // Other entity types fall through and return HitTestInfo3D.Empty.
            if (baseSceneEntity is WaterfallSceneEntity waterfallSceneEntity)
            {
                baseSceneEntity.GetSelectionId(screenPoint, out uint entityId, out uint vertexId);

                // A vertex id of zero is treated as a miss.
                if (vertexId > 0)
                {
                    // A vertex reported for a different entity is rejected, so this series does
                    // not claim another series' pick.
                    if (entityId == baseSceneEntity.EntityId)
                    {
                        var ijIndex = waterfallSceneEntity.GetDataGridIndex(vertexId);

                        hitTestResult = new HitTestInfo3D { VertexId = vertexId, EntityId = entityId, IsHit = true, IjIndices = ijIndex};
                    }
                }
            }

            return hitTestResult;
        }

        public override SeriesInfo3D ToSeriesInfo(HitTestInfo3D hitTestInfo, IRenderableSeries3D renderableSeries, uint entityId, 
            Func<HitTestInfo3D, Vector3D> getVertexAt, Func<Vector3D, Vector3> getVertexCoordsAt, Func<HitTestInfo3D, IPointMetadata3D> getMetadataAt)
        {
            var result = new WaterfallSeriesInfo3D(renderableSeries, entityId, hitTestInfo);
            // On a miss only the constructor's fields are set; indices, vertex and values keep
            // their defaults.
            if (hitTestInfo.IsHit)
            {
                result.Z = hitTestInfo.IjIndices.ZIndex;
                result.X = hitTestInfo.IjIndices.XIndex;

                result.HitVertex = getVertexAt(hitTestInfo);
                result.HitVertexCoords = getVertexCoordsAt(result.HitVertex);
                result.PointMetadata = getMetadataAt(hitTestInfo);

                var pointSeries = (IGridPointSeries3D) _lastPointSeries;
                // The bounds check keeps indices from a stale hit from reading past the current
                // grid.
                if (pointSeries != null && result.X >= 0 && result.X < pointSeries.CountX && result.Z >= 0 && result.Z < pointSeries.CountZ)
                {
                    var pointSeries3D = _lastPointSeries;
                    // X is read by column and Z by row, with -1 as the unused second index. Y
                    // needs both, so Z=2, X=5 reads row 2, column 5.
                    result.XValue = pointSeries3D.GetXValue(result.X, -1);
                    result.YValue = pointSeries3D.GetYValue(result.Z, result.X);
                    result.ZValue = pointSeries3D.GetZValue(result.Z, -1);
                }
            }
            
            return result;
        }
    }
}
