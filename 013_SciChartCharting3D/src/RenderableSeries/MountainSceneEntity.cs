namespace SciChart.Charting3D.RenderableSeries
{
    using SciChart.Charting3D.Model;
    using SciChart.Charting3D.Primitives;
    using SciChart.Charting3D.Visuals.RenderableSeries.Waterfall;
    using SciChart.Core.Extensions;

    /// <summary>
    /// The scene entity of a <see cref="MountainRenderableSeries3D"/>: a slice for each row of its
    /// grid data, filled down from its line with the series' <see cref="MountainRenderableSeries3D.Fill"/>.
    /// </summary>
    [System.Obsolete]
    public class MountainSceneEntity : WaterfallSliceSceneEntity<MountainRenderableSeries3D>
    {
        private Texture2D _fillTexture;

        public MountainSceneEntity(MountainRenderableSeries3D renderableSeries) : base(renderableSeries)
        {
            Helper = new MountainSceneEntityHelper();
        }

        protected override float SliceStrokeThickness
        {
            get { return _renderableSeries.StrokeThickness; }
        }

        protected override void CreateNativeMeshes(IRenderPassInfo3D rpi, IPointSeries3D pointSeries, HeightmapData data)
        {
            _fillTexture.SafeDispose();
            _fillTexture = GetTexture(_renderableSeries.Fill);
            _nativeEntity.SetFillTexture(_fillTexture?.NativeTexture);
            base.CreateNativeMeshes(rpi, pointSeries, data);
        }

        protected override void Dispose(bool disposing)
        {
            _fillTexture.SafeDispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The heights of the mountain's grid cells.
        /// </summary>
        private class MountainSceneEntityHelper : BaseGridMeshSceneEntityHelper<MountainRenderableSeries3D, HeightmapData>
        {
            public override void GetPoints3DData(MountainRenderableSeries3D renderableSeries, IPointSeries3D pointSeries, IRenderPassInfo3D rpi, out HeightmapData data)
            {
                GetPoints3DHeightmapData(renderableSeries, pointSeries, rpi, out data);
            }
        }
    }
}
