/*
 * Scatter series subclass whose default WPF style is looked up under its own type.
 */
using SciChart.Charting3D.RenderableSeries;

namespace SciChart.Charting3D.Visuals.RenderableSeries
{
    public class ScatterRenderableSeries3DForMvvm : ScatterRenderableSeries3D
    {
        public ScatterRenderableSeries3DForMvvm()
        {
            // WPF resolves the default style keyed by this type, not the base type.
            DefaultStyleKey = typeof(ScatterRenderableSeries3DForMvvm);
        }
    }
}
