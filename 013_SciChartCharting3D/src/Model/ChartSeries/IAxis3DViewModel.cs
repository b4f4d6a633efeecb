/*
 * Extends the core axis view-model contract for 3D axes with a settable WPF FontFamily.
 */
namespace SciChart.Charting3D.Model.ChartSeries
{
    using System.Windows.Media;
    using SciChart.Charting.Model.ChartSeries;

    using SciChart.Core.Utility;

    public interface IAxis3DViewModel : IAxisCoreViewModel
    {
        FontFamily FontFamily { get; set; }
    }
}
