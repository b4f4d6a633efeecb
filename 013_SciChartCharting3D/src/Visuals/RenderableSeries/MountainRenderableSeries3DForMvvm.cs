/*
 * Mountain series subclass that differs only by using its own type as the default style key.
 */
using SciChart.Charting3D.RenderableSeries;

namespace SciChart.Charting3D.Visuals.RenderableSeries
{
    public class MountainRenderableSeries3DForMvvm : MountainRenderableSeries3D
    {
        public MountainRenderableSeries3DForMvvm()
        {
            // Runs after the base constructor, replacing the style key it set.
            DefaultStyleKey = typeof (MountainRenderableSeries3DForMvvm);
        }
    }
}
