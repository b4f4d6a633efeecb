namespace SciChart.Charting3D.RenderableSeries
{
    /// <summary>
    /// A 3D line through the points of an XYZ series in their order, with a point marker at each
    /// point when one is set; the line takes the series' <see cref="BaseRenderableSeries3D.Stroke"/>.
    /// </summary>
    public class PointLineRenderableSeries3D : BaseRenderableSeries3D
    {
        public PointLineRenderableSeries3D()
        {
            DefaultStyleKey = typeof(PointLineRenderableSeries3D);
            SetSceneEntity(new PointLineSceneEntity(this));
        }
    }
}
