namespace SciChart.Charting3D.Visuals.RenderableSeries
{
    using System.Windows;

    using SciChart.Charting3D.RenderableSeries;
    using SciChart.Charting3D.Visuals.RenderableSeries.Waterfall;

    /// <summary>
    /// A waterfall over a <see cref="Model.DataSeries.WaterfallDataSeries3D{TX,TY,TZ}"/>: each row
    /// of the data is a slice drawn one behind the other along Z.
    /// </summary>
    public class WaterfallRenderableSeries3D : BaseRenderableSeries3D
    {
        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register("StrokeThickness", typeof(float), typeof(WaterfallRenderableSeries3D), new PropertyMetadata(1f, InvalidateWithHasChanges));

        public WaterfallRenderableSeries3D()
        {
            DefaultStyleKey = typeof(WaterfallRenderableSeries3D);
            SetSceneEntity(new WaterfallSceneEntity(this));
        }

        /// <summary>
        /// The thickness of the line of each slice.
        /// </summary>
        public float StrokeThickness
        {
            get => (float)GetValue(StrokeThicknessProperty);
            set => SetValue(StrokeThicknessProperty, value);
        }
    }
}
