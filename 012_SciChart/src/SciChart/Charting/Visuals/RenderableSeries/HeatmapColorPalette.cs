using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Maps heatmap values to colours: the gradient stops run from <see cref="Minimum"/> (offset
    /// 0) to <see cref="Maximum"/> (offset 1).
    /// </summary>
    public class HeatmapColorPalette : DependencyObject
    {
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(double), typeof(HeatmapColorPalette), new PropertyMetadata(0d));

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(double), typeof(HeatmapColorPalette), new PropertyMetadata(1d));

        public static readonly DependencyProperty GradientStopsProperty = DependencyProperty.Register("GradientStops", typeof(ObservableCollection<GradientStop>), typeof(HeatmapColorPalette), new PropertyMetadata(null));

        public HeatmapColorPalette()
        {
            SetCurrentValue(GradientStopsProperty, new ObservableCollection<GradientStop>());
        }

        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public ObservableCollection<GradientStop> GradientStops
        {
            get { return (ObservableCollection<GradientStop>)GetValue(GradientStopsProperty); }
            set { SetValue(GradientStopsProperty, value); }
        }
    }
}
