/*
 * Axis settings shared by axis view models: title and text formatting, zoom constraint, tick
 * generation, drawing switches, band fill, auto-range, visible ranges, tick provider and tick text
 * brush.
 */
namespace SciChart.Charting.Model.ChartSeries
{
    using System;
    using System.ComponentModel;
    using System.Windows.Media;
    using SciChart.Charting.Numerics.TickProviders;
    using SciChart.Charting.Visuals.Axes;
    using SciChart.Data.Model;

    public interface IAxisCoreViewModel : ISciChartElementViewModel, INotifyPropertyChanged
    {
        string AxisTitle { get; set; }

        bool FlipCoordinates { get; set; }

        string TextFormatting { get; set; }

        /// <summary>
        /// IComparable lets this constraint use the axis's own value type, not only double.
        /// </summary>
        IComparable MinimalZoomConstraint { get; set; }

        int MinorsPerMajor { get; set; }

        int MaxAutoTicks { get; set; }

        bool AutoTicks { get; set; }

        bool DrawMinorTicks { get; set; }

        bool DrawLabels { get; set; }

        bool DrawMajorTicks { get; set; }

        /// <summary>
        /// Nullable flags: null is a third value, distinct from true and false, for grid lines and
        /// bands.
        /// </summary>
        bool? DrawMajorGridLines { get; set; }

        bool? DrawMinorGridLines { get; set; }

        bool? DrawMajorBands { get; set; }

        Color? AxisBandsFill { get; set; }

        AutoRange AutoRange { get; set; }

        /// <summary>
        /// There are two visible ranges, an animated one and a plain one, each set on its own.
        /// </summary>
        IRange AnimatedVisibleRange { get; set; }

        IRange VisibleRange { get; set; }

        string CursorTextFormatting { get; set; }

        ITickProvider TickProvider { get; set; }

        Brush TickTextBrush { get; set; }
    }
}
