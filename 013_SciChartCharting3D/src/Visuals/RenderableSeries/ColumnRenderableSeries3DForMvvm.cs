/*
 * Column series subclass whose default WPF style is looked up under its own type.
 */
using SciChart.Charting3D.RenderableSeries;

namespace SciChart.Charting3D.Visuals.RenderableSeries
{
    public class ColumnRenderableSeries3DForMvvm : ColumnRenderableSeries3D
    {
        public ColumnRenderableSeries3DForMvvm()
        {
            // Makes WPF resolve the default style keyed by this type rather than the base type.
            DefaultStyleKey = typeof(ColumnRenderableSeries3DForMvvm);
        }
    }
}
