using System.Collections.Generic;
using System.Linq;
using System.Windows;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Extensions;
using SciChart.Core.Utility.Mouse;
using SciChart.Drawing.Utility;

namespace SciChart.Charting.ChartModifiers
{
    /// <summary>
    /// Defines a modifier which allows to select a radar series on a chart surface and keeps track of the selected series.
    /// </summary>
    /// <remarks>
    /// On a left mouse down with the <see cref="ExecuteWhen"/> modifier key, this modifier toggles <see cref="IRenderableSeries.IsSelected"/>
    /// of the series under the mouse. A mouse down over no series deselects all series.
    /// 
    /// When <see cref="AllowsMultiSelection"/> is false, selecting a series deselects all the others.
    /// </remarks>
    /// <seealso cref="SciChart.Charting.Visuals.SciChartSurface"/>
    /// <seealso cref="SciChart.Core.Utility.Mouse.MouseModifier"/>
    public class RadarSeriesSelectionModifier : RadarChartModifierBase
    {
        private IList<IRadarPolygonRenderableSeries> _selectedSeries;

        /// <summary>
        /// Creates a new instance of the <see cref="RadarSeriesSelectionModifier"/>
        /// </summary>
        public RadarSeriesSelectionModifier()
            : base()
        {
            _selectedSeries = new List<IRadarPolygonRenderableSeries>();
        }

        /// <summary>
        /// Gets or sets whether more than one series can be selected at the same time.
        /// </summary>
        public bool AllowsMultiSelection
        {
            get { return (bool)GetValue(AllowsMultiSelectionProperty); }
            set { SetValue(AllowsMultiSelectionProperty, value); }
        }

        /// <summary>
        /// Gets or sets modifier execution condition
        /// </summary>
        public MouseModifier ExecuteWhen
        {
            get { return (MouseModifier)GetValue(ExecuteWhenProperty); }
            set { SetValue(ExecuteWhenProperty, value); }
        }

        public override void OnAttached()
        {
        }

        public override void OnDetached()
        {
        }

        public override void OnModifierMouseDown(ModifierMouseArgs e)
        {
            if (IsEnabled && e.MouseButtons == MouseButtons.Left && ExecuteWhen == e.Modifier)
            {
                var renderableSeries = GetSeriesUnderMouse(e.MousePoint).ToArray();

                // The last entry is preferred because GetSeriesUnderMouse appends already selected
                // series after the unselected ones, so a click over overlapping polygons toggles a
                // selected one off before selecting another.
                var hoveredSeries = renderableSeries.IsNullOrEmpty() ? null : renderableSeries.LastOrDefault();
                if (!AllowsMultiSelection)
                {
                    // The hovered series is skipped so the toggle below still sees its current
                    // IsSelected value; clearing it here would make a single-selection click on a
                    // selected series select it again.
                    ParentSurface.RenderableSeries.ForEachDo(series => { if (!ReferenceEquals(hoveredSeries, series)) { series.IsSelected = false; } });
                    // After this clear, deselecting the hovered series calls Remove on an empty
                    // list, which is harmless.
                    _selectedSeries.Clear();
                }

                if (!renderableSeries.IsNullOrEmpty())
                {
                    // Find the polygon under the mouse
                    if (!hoveredSeries.IsFilled)
                    {
                        var minDistToLineSegment = double.MaxValue;
                        foreach (var series in renderableSeries)
                        {
                            var rSeries = (RadarPolygonRenderableSeries)series;
                            var polygon = rSeries.GetPolygonPoints(true).ToArray();
                            // Edges run between consecutive points; fewer than two points gives no
                            // edge, so that series can never win here.
                            for (int k = 0; k < polygon.Length - 1; k++)
                            {
                                var point1 = polygon[k];
                                var point2 = polygon[k + 1];
                                var distToLineSegment = PointUtil.DistanceFromLine(e.MousePoint, point1, point2, true);
                                // Strict comparison keeps the first series found on equal
                                // distance, e.g. two outlines sharing an edge resolve to the
                                // earlier one in the hit list.
                                if (distToLineSegment < minDistToLineSegment)
                                {
                                    hoveredSeries = rSeries;
                                    minDistToLineSegment = distToLineSegment;
                                }
                            }
                        }
                    }

                    // Single selection spared the last hit series above; when the edge search
                    // settles on another one, the spared series is deselected too.
                    if (!AllowsMultiSelection && !ReferenceEquals(hoveredSeries, renderableSeries.Last())) { renderableSeries.Last().IsSelected = false; }

                    // Selection toggles, so a second click on the same series deselects it.
                    hoveredSeries.IsSelected = !hoveredSeries.IsSelected;

                    if (hoveredSeries.IsSelected)
                    {
                        _selectedSeries.Add(hoveredSeries);
                    }
                    else
                        _selectedSeries.Remove(hoveredSeries);
                }
                else
                {
                    // Clicking empty space clears selection on every series, regardless of
                    // AllowsMultiSelection.
                    ParentSurface.RenderableSeries.ForEachDo(x => x.IsSelected = false);
                    _selectedSeries.Clear();
                }
            }
        }

        /// <summary>
        /// return renderable series under mouse point, unselected series first and then the selected ones
        /// </summary>
        private IList<IRadarPolygonRenderableSeries> GetSeriesUnderMouse(Point mousePoint)
        {
            var renderableSeries = new List<IRadarPolygonRenderableSeries>();
            if (ParentSurface != null && !ParentSurface.RenderableSeries.IsNullOrEmptyList())
            {
                // Selected series are taken from _selectedSeries rather than the surface, so a
                // series selected by other means and not tracked here is never reported as under
                // the mouse.
                renderableSeries = ParentSurface.RenderableSeries.Where(series => !series.IsSelected && IsHit(mousePoint, series)).ToList();
                foreach (var series in _selectedSeries.Where(series => IsHit(mousePoint, series)))
                {
                    renderableSeries.Add(series);
                }
            }

            return renderableSeries;
        }

        private bool IsHit(Point pt, IRadarPolygonRenderableSeries series)
        {
            bool tResult = false;
            // Pixel tolerance added to half the stroke, e.g. a stroke of 2 gives a hit within 1 +
            // 5 = 6 pixels of an edge.
            const int gap = 5;

            var rSeries = (RadarPolygonRenderableSeries)series;
            // The cast requires every series to be a RadarPolygonRenderableSeries; any other
            // implementation throws InvalidCastException.
            var polygon = rSeries.GetPolygonPoints(true).ToArray();

            // Open outlines are hit only near their edges, so clicking the empty interior of an
            // unfilled polygon does not select it.
            if (!rSeries.IsFilled)
            {
                // For transparent polygon, convert the polygon lines to a polyline
                double scanSensitivity = rSeries.StrokeThickness / 2 + gap;
                for (int k = 0; k < polygon.Length - 1; k++)
                {
                    var point1 = polygon[k];
                    var point2 = polygon[k + 1];

                    if (PointUtil.DistanceFromLine(pt, point1, point2, true) < scanSensitivity)
                    {
                        tResult = true;
                        break;
                    }
                }
            }
            else
            {
                tResult = PointUtil.IsHitOnPolygon(pt, polygon);
            }

            return tResult;
        }


        /// <summary>
        /// Identifies the ExecuteWhen dependency property. Identifies which <see cref="MouseModifier"/> will trigger the modifier. Default value for this property is <see cref="MouseModifier.None"/>.
        /// </summary>
        public static readonly System.Windows.DependencyProperty ExecuteWhenProperty = System.Windows.DependencyProperty.Register(
            "ExecuteWhen", typeof(MouseModifier), typeof(RadarSeriesSelectionModifier), new PropertyMetadata(MouseModifier.None));


        /// <summary>
        /// Identifies the AllowsMultiSelection dependency property. Default value for this property is false.
        /// </summary>
        public static readonly DependencyProperty AllowsMultiSelectionProperty = DependencyProperty.Register(
            "AllowsMultiSelection", typeof(bool), typeof(RadarSeriesSelectionModifier), new PropertyMetadata(false));
    }
}
