/*
 * Builds legend entries from the parent surface's series. When attached, it subscribes to the
 * rendered message through the event aggregator from Services. It then rebuilds LegendData from
 * scratch after each rendered frame, keeping the series that SourceMode picks in the surface's
 * order. Detaching unsubscribes and empties the legend. ShowLegend and LegendPlacement are only
 * stored here for the style to use.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using SciChart.Charting.Model.ChartData;
using SciChart.Charting.Utility;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Messaging;
using TinyMessenger;

namespace SciChart.Charting.ChartModifiers
{
    /// <summary>
    /// Keeps a legend of the surface's series: one <see cref="SeriesInfo"/> (name and colour) per
    /// series that <see cref="SourceMode"/> picks, refreshed after each frame.
    /// </summary>
    public class LegendModifier : ChartModifierBase
    {
        public static readonly DependencyProperty ShowLegendProperty = DependencyProperty.Register("ShowLegend", typeof(bool), typeof(LegendModifier), new PropertyMetadata(true));

        /// <summary>
        /// The default placement combines the Inside and TopRight flags.
        /// </summary>
        public static readonly DependencyProperty LegendPlacementProperty = DependencyProperty.Register("LegendPlacement", typeof(LegendPlacement), typeof(LegendModifier), new PropertyMetadata(LegendPlacement.Inside | LegendPlacement.TopRight));

        public static readonly DependencyProperty SourceModeProperty = DependencyProperty.Register("SourceMode", typeof(SourceMode), typeof(LegendModifier), new PropertyMetadata(SourceMode.AllSeries));

        /// <summary>
        /// This collection is readonly and rebuilt in place, so anything bound to LegendData keeps
        /// the same collection instance.
        /// </summary>
        private readonly ObservableCollection<SeriesInfo> _legendData = new ObservableCollection<SeriesInfo>();
        /// <summary>
        /// The token is kept so that OnDetached can unsubscribe.
        /// </summary>
        private TinyMessageSubscriptionToken _renderedToken;

        public LegendModifier()
        {
            DefaultStyleKey = typeof(LegendModifier);
        }

        public bool ShowLegend
        {
            get { return (bool)GetValue(ShowLegendProperty); }
            set { SetValue(ShowLegendProperty, value); }
        }

        public LegendPlacement LegendPlacement
        {
            get { return (LegendPlacement)GetValue(LegendPlacementProperty); }
            set { SetValue(LegendPlacementProperty, value); }
        }

        public SourceMode SourceMode
        {
            get { return (SourceMode)GetValue(SourceModeProperty); }
            set { SetValue(SourceModeProperty, value); }
        }

        /// <summary>
        /// The entries of the legend, in the order of the surface's series.
        /// </summary>
        public ObservableCollection<SeriesInfo> LegendData
        {
            get { return _legendData; }
        }

        public override void OnAttached()
        {
            base.OnAttached();
            _renderedToken = Services.GetService<IEventAggregator>().Subscribe<SciChartRenderedMessage>(m => UpdateLegend(), true);
            // The legend is filled at once rather than waiting for the first rendered frame.
            UpdateLegend();
        }

        public override void OnDetached()
        {
            base.OnDetached();
            // With no token there is nothing to unsubscribe. The token is cleared either way, so a
            // second detach does nothing.
            if (_renderedToken != null && Services != null)
            {
                Services.GetService<IEventAggregator>().Unsubscribe<SciChartRenderedMessage>(_renderedToken);
            }
            _renderedToken = null;
            _legendData.Clear();
        }

        private void UpdateLegend()
        {
            // Clearing first means a surface with no series collection yields an empty legend.
            // Every clear and add raises a collection change.
            _legendData.Clear();
            var series = ParentSurface?.RenderableSeries;
            if (series == null)
            {
                return;
            }

            foreach (var rs in series.Where(IsShown))
            {
                _legendData.Add(new SeriesInfo(rs));
            }
        }

        private bool IsShown(IRenderableSeries rs)
        {
            // AllSeries, and any mode not listed, keeps every series. For example, with
            // SelectedSeries and three series of which one is selected, the legend holds one
            // entry.
            switch (SourceMode)
            {
                case SourceMode.AllVisibleSeries:
                    return rs.IsVisible;
                case SourceMode.SelectedSeries:
                    return rs.IsSelected;
                case SourceMode.UnselectedSeries:
                    return !rs.IsSelected;
                default:
                    return true;
            }
        }
    }
}
