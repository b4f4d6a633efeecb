/*
 * Helper used by scene entities for each series type: it converts a renderable series to a point
 * series, fills a render data struct, hit-tests a screen point, resolves a hit to XYZ values and
 * metadata, and applies selection to vertices.
 */
namespace SciChart.Charting3D.RenderableSeries
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media.Media3D;

    using SciChart.Charting3D.Model;
    using SciChart.Charting3D.Model.ChartData;
    using SciChart.Charting3D.Model.DataSeries;
    using SciChart.Charting3D.Interop;
    using SciChart.Charting3D.Primitives;
    using SciChart.Charting3D.Visuals;
    using SciChart.Charting3D.Visuals.RenderableSeries;
    using SciChart.Core.Extensions;

    /// <summary>
    /// TRenderableSeries is contravariant, so a helper for a base series type can be used where a
    /// helper for a derived series type is expected.
    /// </summary>
    public interface ISceneEntityHelper<in TRenderableSeries, TPoint3DData> where TRenderableSeries : BaseRenderableSeries3D
    {
        void PerformSelection(IDataSeries3D dataSeries, bool isSelected, List<VertexId> vertexIds);

        Vector3D? GetXyzDataValue(HitTestInfo3D hitTestInfo, IPointSeries3D lastPointSeries);

        IPointMetadata3D GetMetadata(HitTestInfo3D hitTestInfo, IPointSeries3D lastPointSeries);

        IPointSeries3D ToPointSeries(BaseRenderableSeries3D rSeries3D);

        void GetPoints3DData(TRenderableSeries renderableSeries, IPointSeries3D pointSeries, IRenderPassInfo3D rpi, out TPoint3DData data);

        HitTestInfo3D HitTest(Point screenPoint, IBaseSceneEntity baseSceneEntity);
 
        SeriesInfo3D ToSeriesInfo(HitTestInfo3D hitTestInfo, IRenderableSeries3D renderableSeries, uint entityId, Func<HitTestInfo3D, Vector3D> getVertexAt, Func<Vector3D, Vector3> getVertexCoordsAt, Func<HitTestInfo3D, IPointMetadata3D> getMetadataAt);
    }
}
