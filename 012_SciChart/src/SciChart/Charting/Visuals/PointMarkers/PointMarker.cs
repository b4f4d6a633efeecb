using System.Windows.Controls;

namespace SciChart.Charting.Visuals.PointMarkers
{
    /// <summary>
    /// A marker element built from a control template, as the rollover markers of the series and
    /// the sprite point markers are.
    /// </summary>
    public class PointMarker : ContentControl
    {
        /// <summary>
        /// A marker shown by <paramref name="template"/>, bound to <paramref name="dataContext"/>,
        /// with its template applied.
        /// </summary>
        public static PointMarker CreateFromTemplate(ControlTemplate template, object dataContext)
        {
            var marker = new PointMarker { Template = template, DataContext = dataContext };
            marker.ApplyTemplate();
            return marker;
        }
    }
}
