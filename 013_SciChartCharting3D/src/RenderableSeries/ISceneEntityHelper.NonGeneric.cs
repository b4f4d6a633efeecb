/*
 * Defines operations on a 3D scene: selecting vertices of a data series, hit-testing a screen
 * point against a scene entity, and turning a hit into XYZ data values, metadata or series info.
 * It also converts a renderable series into a point series whose values and per-vertex metadata
 * can be listed. ToSeriesInfo takes callbacks for the vertex, coordinate and metadata lookups.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Media3D;
using SciChart.Charting3D.Model;
using SciChart.Charting3D.Model.ChartData;
using SciChart.Charting3D.Primitives;

namespace SciChart.Charting3D.RenderableSeries
{
    public interface ISceneEntityHelper
    {
        void PerformSelection(IDataSeries3D dataSeries, bool isSelected, List<VertexId> vertexIds);
        Vector3D? GetXyzDataValue(HitTestInfo3D hitTestInfo, IPointSeries3D lastPointSeries);
        IPointMetadata3D GetMetadata(HitTestInfo3D hitTestInfo, IPointSeries3D lastPointSeries);
        IPointSeries3D ToPointSeries(BaseRenderableSeries3D rSeries3D);
        /// <summary>
        /// Returns the data values and, through the out list, the metadata for each vertex.
        /// </summary>
        List<Vector3D> GetDataValues(IPointSeries3D pointSeries, out List<IPointMetadata3D> vertexData);
        HitTestInfo3D HitTest(Point screenPoint, IBaseSceneEntity baseSceneEntity);
        SeriesInfo3D ToSeriesInfo(HitTestInfo3D hitTestInfo, IRenderableSeries3D renderableSeries, uint entityId,
            System.Func<HitTestInfo3D, Vector3> getVertexAt, System.Func<Vector3, Vector3> getVertexCoordsAt,
            System.Func<HitTestInfo3D, IPointMetadata3D> getMetadataAt);
    }
}
