using SciChart.Charting3D.Axis;

namespace SciChart.Charting3D.Visuals.Axis
{
    /// <summary>
    /// The NumericAxis3D made for an axis view model (its ViewType), which becomes its DataContext.
    /// </summary>
    public class NumericAxis3DForMvvm : NumericAxis3D
    {
    }
}
