namespace SciChart.Charting3D.RenderableSeries
{
    using Extensions;
    using Interop;
    using Model;
    using PointMarkers;
    using Primitives;

    /// <summary>
    /// Pushes a scatter series' points, with the size, colour and shape of its point marker, into
    /// the native point-cloud entity. Without a point marker nothing is drawn.
    /// </summary>
    public class Points3DSceneEntity : BaseRenderableSeriesSceneEntity3D<ScatterRenderableSeries3D, Point3DXyzData, BRATETORPoint3DSceneEntity>
    {
        public Points3DSceneEntity(ScatterRenderableSeries3D renderableSeries) : base(renderableSeries, new BRATETORPoint3DSceneEntity())
        {
            Helper = new BaseXyzSceneEntityHelper<ScatterRenderableSeries3D>();
        }

        public override void UpdateNativeEntity(IRenderPassInfo3D rpi, IPointSeries3D pointSeries)
        {
            var pointMarker = _renderableSeries.PointMarker;
            if (pointMarker != null)
            {
                // As for the columns, the marker's opacity is the series' opacity.
                _renderableSeries.Opacity = pointMarker.Opacity;
                _nativeEntity.SetOpacity((float)pointMarker.Opacity);
            }
        }

        protected override void CreateNativeMeshes(IRenderPassInfo3D rpi, IPointSeries3D pointSeries, Point3DXyzData data)
        {
            var pointMarker = _renderableSeries.PointMarker;
            _nativeEntity.SetVisible(pointMarker != null && IsVisible);
            if (pointMarker == null)
            {
                return;
            }

            SetPointMarker(_nativeEntity, pointMarker);

            // Each point takes its own colour (the marker fill, a selected or a metadata colour)
            // and scale.
            _nativeEntity.UpdateMeshes(data.XCoords, data.YCoords, data.ZCoords, data.PointsColors, data.Scales, data.Dimensions[0]);
        }

        /// <summary>
        /// Gives a native point entity the shape, size and colour of a point marker.
        /// </summary>
        internal static void SetPointMarker(BRATETORPoint3DSceneEntity entity, BasePointMarker3D pointMarker)
        {
            // The marker types are numbered as the native ones: pixel, textured quad, mesh.
            entity.SetPointMarkerType((eBRATETOR_POINT_MARKER_TYPE)pointMarker.MarkerType);
            entity.SetPointSize(pointMarker.Size);
            entity.SetPointColor(pointMarker.Fill.ToArgb());
            if (pointMarker is BaseMeshPointMarker3D meshMarker)
            {
                entity.SetPointMarkerMesh(meshMarker.PointsMesh);
            }
            else if (pointMarker is BaseTexturePointMarker3D textureMarker)
            {
                entity.SetPointMarkerTexture(textureMarker.PointTexture?.NativeTexture);
            }
        }
    }
}
