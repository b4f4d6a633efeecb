/*
 * Impulse series subclass whose default WPF style is looked up under its own type.
 */
using SciChart.Charting3D.RenderableSeries;

namespace SciChart.Charting3D.Visuals.RenderableSeries
{
    public class ImpulseRenderableSeries3DForMvvm : ImpulseRenderableSeries3D
    {
        public ImpulseRenderableSeries3DForMvvm()
        {
            // WPF resolves the default style keyed by this type, not the base type.
            DefaultStyleKey = typeof(ImpulseRenderableSeries3DForMvvm);
        }
    }
}
