namespace SciChart.Charting3D.RenderableSeries
{
    using Extensions;
    using Interop;
    using Model;
    using Primitives;

    /// <summary>
    /// Pushes a point-line series' points into the native point-line entity: the line in the
    /// series stroke, and the points with the size, colours and mesh of its point marker.
    /// </summary>
    public class PointLineSceneEntity : BaseRenderableSeriesSceneEntity3D<PointLineRenderableSeries3D, Point3DXyzData, BRATETORPointLine3DSceneEntity>
    {
        public PointLineSceneEntity(PointLineRenderableSeries3D renderableSeries) : base(renderableSeries, new BRATETORPointLine3DSceneEntity())
        {
            Helper = new BaseXyzSceneEntityHelper<PointLineRenderableSeries3D>();
        }

        public override void UpdateNativeEntity(IRenderPassInfo3D rpi, IPointSeries3D pointSeries)
        {
            _nativeEntity.SetOpacity((float)_renderableSeries.Opacity);
        }

        protected override void CreateNativeMeshes(IRenderPassInfo3D rpi, IPointSeries3D pointSeries, Point3DXyzData data)
        {
            _nativeEntity.SetStrokeColor(_renderableSeries.Stroke.ToArgb());

            // Without a point marker only the line is drawn.
            var pointMarker = _renderableSeries.PointMarker;
            if (pointMarker != null)
            {
                Points3DSceneEntity.SetPointMarker(_nativeEntity.GetPointEntity(), pointMarker);
            }
            else
            {
                _nativeEntity.SetPointSize(0f);
            }

            _nativeEntity.UpdateMeshes(data.XCoords, data.YCoords, data.ZCoords, data.PointsColors, data.Scales, data.Dimensions[0]);
        }
    }
}
