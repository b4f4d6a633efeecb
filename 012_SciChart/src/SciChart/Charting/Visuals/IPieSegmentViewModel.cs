/*
 * One pie segment's value, name, fill brush, percentage and selection flag, all settable.
 */
using System.Windows.Media;

namespace SciChart.Charting.Visuals
{
    public interface IPieSegmentViewModel
    {
        double Value { get; set; }
        string Name { get; set; }
        Brush Fill { get; set; }
        double Percentage { get; set; }

        bool IsSelected { get; set; }
    }
}
