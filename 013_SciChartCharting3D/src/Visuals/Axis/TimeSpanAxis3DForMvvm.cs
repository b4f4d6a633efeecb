using SciChart.Charting3D.Axis;

namespace SciChart.Charting3D.Visuals.Axis
{
    /// <summary>
    /// The TimeSpanAxis3D made for an axis view model (its ViewType), which becomes its DataContext.
    /// </summary>
    public class TimeSpanAxis3DForMvvm : TimeSpanAxis3D
    {
    }
}
