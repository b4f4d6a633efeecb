namespace SciChart.Charting3D.Visuals.RenderableSeries.Waterfall
{
    /// <summary>
    /// The scene entity of a <see cref="WaterfallRenderableSeries3D"/>: a slice for each row of its
    /// waterfall data.
    /// </summary>
    public class WaterfallSceneEntity : WaterfallSliceSceneEntity<WaterfallRenderableSeries3D>
    {
        public WaterfallSceneEntity(WaterfallRenderableSeries3D renderableSeries) : base(renderableSeries)
        {
            Helper = new WaterfallSceneEntityHelper();
        }

        protected override float SliceStrokeThickness
        {
            get { return _renderableSeries.StrokeThickness; }
        }
    }
}
