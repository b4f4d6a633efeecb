using SciChart.Charting3D.Axis;

namespace SciChart.Charting3D.Visuals.Axis
{
    /// <summary>
    /// The DateTimeAxis3D made for an axis view model (its ViewType), which becomes its DataContext.
    /// </summary>
    public class DateTimeAxis3DForMvvm : DateTimeAxis3D
    {
    }
}
