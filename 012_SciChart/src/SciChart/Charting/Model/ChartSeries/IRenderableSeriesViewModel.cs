/*
 * A view model for one renderable series: visibility, anti-aliasing, stroke, selection, thickness,
 * resampling mode, the bound data series, X and Y axis ids and a palette provider.
 */
namespace SciChart.Charting.Model.ChartSeries
{
    using System.ComponentModel;
    using System.Windows.Media;
    using SciChart.Charting.Model.DataSeries;
    using SciChart.Charting.Visuals.PaletteProviders;
    using SciChart.Data.Numerics;
    using SciChart.Data.Numerics.PointResamplers;

    public interface IRenderableSeriesViewModel : ISciChartElementViewModel, INotifyPropertyChanged
    {
        bool IsVisible { get; set; }

        bool AntiAliasing { get; set; }

        /// <summary>
        /// Nullable, so null is distinct from every color.
        /// </summary>
        Color? Stroke { get; set; }

        bool IsSelected { get; set; }

        int StrokeThickness { get; set; }

        ResamplingMode ResamplingMode { get; set; }

        IDataSeries DataSeries { get; set; }

        string XAxisId { get; set; }

        string YAxisId { get; set; }

        IPaletteProvider PaletteProvider { get; set; }

        /// <summary>
        /// There is no setter here, so the dash pattern can't be reassigned through this interface.
        /// </summary>
        double[] StrokeDashArray { get; }
    }
}
