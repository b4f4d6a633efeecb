/*
 * A 3D axis with a settable logarithmic base and scientific notation, which raises property change
 * notifications.
 */
using System.ComponentModel;
using SciChart.Charting;


namespace SciChart.Charting3D.Axis
{
    public interface ILogarithmicAxis3D : IAxis3D, INotifyPropertyChanged
    {
        double LogarithmicBase { get; set; }

        ScientificNotation ScientificNotation { get; set; }
    }
}
