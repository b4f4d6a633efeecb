/*
 * A legend modifier for radar charts keeps a placeholder element in the parent surface's root grid
 * and a list of series info objects that the legend binds to. After attach, every Rendered event
 * from the surface starts a sync. The sync filters the surface's series by SourceMode and by
 * having a data series, removes stale entries from LegendData.SeriesInfo, updates matching entries
 * in place and inserts new ones at their position. The placeholder is created once LegendTemplate
 * is non-null and takes the modifier as its DataContext. ShowLegend adds or removes it from the
 * root grid, and detaching unsubscribes from rendering and drops the element.
 */
using SciChart.Charting.Common.Helpers.PropertyAttributes;

namespace SciChart.Charting.ChartModifiers
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    using SciChart.Charting.Common;
    using SciChart.Charting.Common.Extensions;
    using SciChart.Charting.Model.ChartData;
    using SciChart.Charting.View;
    using SciChart.Charting.Visuals;
    using SciChart.Charting.Visuals.RenderableSeries;
    using SciChart.Core.Extensions;
    using SciChart.Core.Utility;

    public class RadarLegendModifier : RadarChartModifierBase
    {
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(nameof(Orientation), typeof(Orientation),
            typeof(RadarLegendModifier), new PropertyMetadata(Orientation.Vertical));
        /// <summary>
        /// Changing the placement only requests a redraw of the modifier; it does not remove or
        /// re-add the legend element.
        /// </summary>
        public static readonly DependencyProperty LegendPlacementProperty = DependencyProperty.Register(nameof(LegendPlacement), typeof(LegendPlacement),
            typeof(RadarLegendModifier), new PropertyMetadata(LegendPlacement.Inside, OnLegendPlacementChanged));
        public static readonly DependencyProperty LegendItemTemplateProperty = DependencyProperty.Register(nameof(LegendItemTemplate), typeof(DataTemplate),
            typeof(RadarLegendModifier), new PropertyMetadata(null));
        /// <summary>
        /// The default is null; only a change to a non-null template creates the placeholder, and
        /// setting it back to null leaves any existing element in place.
        /// </summary>
        public static readonly DependencyProperty LegendTemplateProperty = DependencyProperty.Register(nameof(LegendTemplate), typeof(ControlTemplate),
            typeof(RadarLegendModifier), new PropertyMetadata(OnLegendTemplateChanged));
        public static readonly DependencyProperty ShowLegendProperty = DependencyProperty.Register(nameof(ShowLegend), typeof(bool),
            typeof(RadarLegendModifier), new PropertyMetadata(true, OnShowLegendChanged));
        public static readonly DependencyProperty ShowVisibilityCheckboxesProperty = DependencyProperty.Register("ShowVisibilityCheckboxes",
            typeof(bool), typeof(RadarLegendModifier), new PropertyMetadata(true));
        public static readonly DependencyProperty ShowSeriesMarkersProperty = DependencyProperty.Register(nameof(ShowSeriesMarkers), typeof(bool),
            typeof(RadarLegendModifier), new PropertyMetadata(true));
        /// <summary>
        /// The registered default is AllVisibleSeries, but the constructor replaces it with
        /// AllSeries for every instance.
        /// </summary>
        public static readonly DependencyProperty SourceModeProperty = DependencyProperty.Register(nameof(SourceMode), typeof(SourceMode),
            typeof(RadarLegendModifier), new PropertyMetadata(SourceMode.AllVisibleSeries));
        /// <summary>
        /// The default is null because a reference-type default in metadata would be one object
        /// shared by every instance; the constructor gives each modifier its own data object.
        /// </summary>
        public static readonly DependencyProperty LegendDataProperty = DependencyProperty.Register(nameof(LegendData), typeof(RadarChartDataObject),
            typeof(RadarLegendModifier), new PropertyMetadata(null));

        /// <summary>
        /// Created lazily by EnsureLegend once a template is set, and cleared on detach; it is null
        /// until then.
        /// </summary>
        private FrameworkElement legend;

        public RadarLegendModifier()
        {
            // Makes the control look up its default style under this type rather than the base
            // type.
            DefaultStyleKey = typeof (RadarLegendModifier);
            // SetCurrentValue changes the effective value without making it a local value, so
            // styles, bindings or XAML can still set these properties.
            SetCurrentValue(SourceModeProperty, SourceMode.AllSeries);
            SetCurrentValue(LegendDataProperty, new RadarChartDataObject());
        }

        /// <summary>
        /// Null before a template has been set and again after detach.
        /// </summary>
        internal FrameworkElement LegendHost => this.legend;

        [ShouldNotSerialize]
        public RadarChartDataObject LegendData
        {
            // Its SeriesInfo collection is rebuilt from the surface's series on each render, so
            // the contents depend on the chart rather than on anything stored.
            get { return (RadarChartDataObject) GetValue(LegendDataProperty); }
            set { SetValue(LegendDataProperty, value); }
        }

        /// <summary>
        /// Gets or sets a LegendTemplate for this SciChartLegend
        /// </summary>
        public ControlTemplate LegendTemplate
        {
            get
            {
                return (ControlTemplate) GetValue(LegendTemplateProperty);
            }
            set
            {
                SetValue(LegendTemplateProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Orientation for this SciChartLegend
        /// </summary>
        public Orientation Orientation
        {
            get
            {
                return (Orientation) GetValue(OrientationProperty);
            }
            set
            {
                SetValue(OrientationProperty, value);
            }
        }

        /// <summary>
        /// Get or sets whether the <see cref="RadarLegendModifier"/> should show the legend
        /// </summary>
        public bool ShowLegend
        {
            get
            {
                return (bool) GetValue(ShowLegendProperty);
            }
            set
            {
                SetValue(ShowLegendProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="RadarLegendModifier"/> should show markers next to the series titles
        /// </summary>
        public bool ShowSeriesMarkers
        {
            get
            {
                return (bool) GetValue(ShowSeriesMarkersProperty);
            }
            set
            {
                SetValue(ShowSeriesMarkersProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="RadarLegendModifier"/> should show visibility checkboxes
        /// </summary>
        public bool ShowVisibilityCheckboxes
        {
            get
            {
                return (bool) GetValue(ShowVisibilityCheckboxesProperty);
            }
            set
            {
                SetValue(ShowVisibilityCheckboxesProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a Datatemplate for Legend items for this SciChartLegend
        /// </summary>
        public DataTemplate LegendItemTemplate
        {
            get
            {
                return (DataTemplate) GetValue(LegendItemTemplateProperty);
            }
            set
            {
                SetValue(LegendItemTemplateProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the placement of the legend
        /// </summary>
        public LegendPlacement LegendPlacement
        {
            get
            {
                return (LegendPlacement) GetValue(LegendPlacementProperty);
            }
            set
            {
                SetValue(LegendPlacementProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets which RenderableSeries the LegendModifier is attached to. Can be all, visible, selected etc...
        /// </summary>
        public SourceMode SourceMode
        {
            get
            {
                return (SourceMode) GetValue(SourceModeProperty);
            }
            set
            {
                SetValue(SourceModeProperty, value);
            }
        }

        private static void OnLegendPlacementChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RadarLegendModifier)d).InvalidateVisual();
        }

        /// <summary>
        /// This override is triggered when the modifier is attached to ParentSurface.
        /// </summary>
        public override void OnAttached()
        {
            ISciChartRadarSurface parentSurface = this.ParentSurface;
            // The handler is removed before it is added, so attaching twice does not make one
            // render run the sync twice.
            if (parentSurface != null)
            {
                ((ISciChartSurfaceBase)this.ParentSurface).Rendered -= this.OnRendered;
                ((ISciChartSurfaceBase)this.ParentSurface).Rendered += this.OnRendered;
                // The placeholder may already exist if the template was set before attach;
                // EnsureLegend reuses it and only refreshes its DataContext.
                if (LegendTemplate != null)
                {
                    EnsureLegend();
                }
                if (ShowLegend)
                {
                    global::CanvasExtensions.AddChild(ParentSurface.RootGrid, legend, -1);
                }
            }
        }

        /// <summary>
        /// Runs after each surface render, so the legend follows series that were added, removed,
        /// hidden or selected since the last frame.
        /// </summary>
        private void OnRendered(object sender, System.EventArgs e)
        {
            UpdateRolloverMarkers();
        }

        /// <summary>
        /// This override is triggered when the modifier is detached from ParentSurface.
        /// </summary>
        public override void OnDetached()
        {
            ISciChartRadarSurface parentSurface = this.ParentSurface;
            if (parentSurface != null)
            {
                ((ISciChartSurfaceBase)this.ParentSurface).Rendered -= this.OnRendered;
                // The legend is taken out of the root grid before the reference is cleared below,
                // so the old surface keeps no legend element.
                global::CanvasExtensions.RemoveChild(parentSurface.RootGrid, legend);
            }
        
            // Dropping the element means a later attach creates a new one when LegendTemplate is
            // set.
            legend = null;
        }
        
        private void UpdateRolloverMarkers()
        {
            // While disabled or detached the collection keeps its last contents and is not
            // cleared.
            if (IsEnabled && ParentSurface != null)
            {
                var series = ParentSurface.RenderableSeries;
                if (series != null)
                {
                    //get rid of all series that are not displayed in the legend
                    IEnumerable<IRadarPolygonRenderableSeries> seriesToKeep = ParentSurface.RenderableSeries.Where(IncludeSeries);

                    // seriesInfos is a deferred query, so each enumeration, including each one
                    // inside the RemoveWhere predicate, builds new RadarSeriesInfo objects;
                    // entries are matched only by their RenderableSeries reference.
                    IEnumerable<RadarSeriesInfo> seriesInfos = CreateLegendInfo(seriesToKeep);
                    var legendInfos = LegendData.SeriesInfo;
                    // Entries whose series no longer passes IncludeSeries are removed first, so
                    // the loop below only updates or inserts.
                    legendInfos.RemoveWhere(arg => !seriesInfos.Select(x => x.RenderableSeries).Contains(arg.RenderableSeries));

                    //add new legend infos or update fields on existing ones
                    int index = 0;
                    foreach (RadarSeriesInfo radarSeriesInfo in seriesInfos)
                    {
                        var existingInfo = legendInfos.FirstOrDefault(x => x.RenderableSeries.Equals(radarSeriesInfo.RenderableSeries));
                        if (existingInfo != null)
                        {
                            // The existing object is updated rather than replaced, so items
                            // already bound in the legend keep their identity and state.
                            UpdateSeriesInfo(existingInfo, radarSeriesInfo);
                        }
                        else
                        {
                            legendInfos.Insert(index, radarSeriesInfo);
                        }
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// Copies five display fields from a freshly built info; RenderableSeries is not copied
        /// because the two infos were matched on it.
        /// </summary>
        private static void UpdateSeriesInfo(IRadarSeriesInfo currentInfo, IRadarSeriesInfo newInfo)
        {
            currentInfo.ClosestDataPoint = newInfo.ClosestDataPoint;
            currentInfo.Fill = newInfo.Fill;
            currentInfo.PointMarker = newInfo.PointMarker;
            currentInfo.SeriesName = newInfo.SeriesName;
            currentInfo.IsSelected = newInfo.IsSelected;
        }

        /// <summary>
        /// A null input gives an empty sequence; otherwise a lazy projection wraps each series in a
        /// new RadarSeriesInfo.
        /// </summary>
        private IEnumerable<RadarSeriesInfo> CreateLegendInfo(IEnumerable<IRadarPolygonRenderableSeries> renderableSeries)
        {
            IEnumerable<RadarSeriesInfo> seriesInfo = Enumerable.Empty<RadarSeriesInfo>();
            if (renderableSeries != null)
            {
                seriesInfo =
                    from rs in renderableSeries
                    select new RadarSeriesInfo(rs);
            }

            return seriesInfo;
        }

        private bool IncludeSeries(IRadarPolygonRenderableSeries x)
        {
            // The null check comes first so IncludeBySourceMode never reads properties of a null
            // series; series without a data series are left out in every mode.
            return x != null && IncludeBySourceMode(x) && x.DataSeries != null;
        }

        /// <summary>
        /// Returns true for any series under AllSeries, and for visible series under
        /// AllVisibleSeries. Otherwise the result depends only on selection: a selected series is
        /// kept only in SelectedSeries mode, and an unselected one only in UnselectedSeries mode.
        /// Example: a hidden, unselected series under AllVisibleSeries reaches the last line and
        /// gives false. The same series under UnselectedSeries gives true, so visibility is ignored
        /// in the selection modes.
        /// </summary>
        private bool IncludeBySourceMode(IRadarPolygonRenderableSeries series)
        {
            if (SourceMode == SourceMode.AllSeries)
            {
                return true;
            }

            if (series.IsVisible && SourceMode == SourceMode.AllVisibleSeries)
            {
                return true;
            }

            if (series.IsSelected)
            {
                return SourceMode == SourceMode.SelectedSeries;
            }

            return SourceMode == SourceMode.UnselectedSeries;
        }

        private static void OnLegendTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var legendModifier = d as RadarLegendModifier;

            // The as-cast and null check make the callback do nothing for other objects and for a
            // template that is cleared.
            if (legendModifier != null && e.NewValue != null)
            {
                legendModifier.EnsureLegend();
            }
        }

        private void EnsureLegend()
        {
            // Reuses an existing placeholder, so changing the template does not create a second
            // element in the grid.
            legend = legend ?? new RadarLegendPlaceHolder();
            // The placeholder binds to the modifier itself, so its template can reach LegendData,
            // Orientation, LegendItemTemplate and the other properties here.
            legend.DataContext = this;
        }

        private static void OnShowLegendChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var legendModifier = d as RadarLegendModifier;
            var parentSurface = legendModifier?.ParentSurface;
            // Nothing happens before attach or without a template, because the element is only
            // created when LegendTemplate is set. OnAttached later applies the current ShowLegend
            // value.
            if (parentSurface != null && legendModifier.LegendTemplate != null)
            {
                if (legendModifier.ShowLegend)
                {
                    // The DataContext is set again before the element goes back into the grid, so
                    // a re-shown legend binds to this modifier.
                    legendModifier.legend.DataContext = legendModifier;
                    global::CanvasExtensions.AddChild(legendModifier.ParentSurface.RootGrid, legendModifier.legend, -1);
                }
                else
                {
                    global::CanvasExtensions.RemoveChild(legendModifier.ParentSurface.RootGrid, legendModifier.legend);
                }
            }

        }
    }
}
