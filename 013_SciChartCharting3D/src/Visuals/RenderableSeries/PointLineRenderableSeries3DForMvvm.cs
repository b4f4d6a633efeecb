/*
 * Point-line series subclass whose default WPF style is looked up under its own type.
 */
using SciChart.Charting3D.RenderableSeries;

namespace SciChart.Charting3D.Visuals.RenderableSeries
{
    public class PointLineRenderableSeries3DForMvvm : PointLineRenderableSeries3D
    {
        public PointLineRenderableSeries3DForMvvm()
        {
            // WPF resolves the default style keyed by this type, not the base type.
            DefaultStyleKey = typeof(PointLineRenderableSeries3DForMvvm);
        }
    }
}
