/*
 * Toggles the selection of the radar data point nearest a left mouse click and raises an event for
 * it. On mouse-down it checks that the modifier is enabled, the left button is pressed and
 * ExecuteWhen equals the factory's selection setting. GetSeriesInfo then hit-tests every
 * renderable series and keeps the closest hit that lies within that series' marker radius. That
 * point's IsSelected flips, the event fires with the point, and the parent surface is invalidated
 * so it redraws.
 */
using System;
using System.Windows;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Factories;
using SciChart.Charting.Model.ChartData;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.PointMarkers;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Extensions;
using SciChart.Core.Utility.Mouse;
using SciChart.Drawing.Utility;

namespace SciChart.Charting.ChartModifiers
{
    public class RadarDataPointSelectionModifier : RadarSeriesSelectionModifier
    {
        public event EventHandler<RadarDataPointSelectionChangedEventArgs> RadarDataPointSelectionChanged;

        public override void OnModifierMouseDown(ModifierMouseArgs e)
        {
            MouseModifier executeWhen = MouseModifierFactory.CreateSelectionModifierMouseArgs();
            // Any other button, or an ExecuteWhen that differs from the factory value, makes the
            // click do nothing.
            if (this.IsEnabled && e.MouseButtons == MouseButtons.Left && ExecuteWhen == executeWhen)
            {
                var seriesInfo = this.GetSeriesInfo(e.MousePoint);
                if (seriesInfo != null)
                {
                    // This toggles rather than sets, so clicking a point that is already selected
                    // deselects it.
                    seriesInfo.ClosestDataPoint.IsSelected = !seriesInfo.ClosestDataPoint.IsSelected;

                    RadarDataPointSelectionChanged?.Invoke(this,
                        new RadarDataPointSelectionChangedEventArgs(seriesInfo.ClosestDataPoint));
                    this.OnInvalidateParentSurface();
                }
            }
        }

        protected RadarSeriesInfo GetSeriesInfo(Point mousePoint)
        {
            RadarSeriesInfo result = null;

            var minDistance = Double.MaxValue;
            foreach (var rSeries in ParentSurface.RenderableSeries)
            {
                RadarSeriesInfo seriesInfo = rSeries.HitTest(mousePoint);
                if (seriesInfo != null)
                {
                    var distance = PointUtil.Distance(mousePoint, seriesInfo.XyCoordinate);
                    IPointMarker hitMarker = seriesInfo.PointMarker;
                    double hitTestRadius = hitMarker != null ? Math.Max(hitMarker.Height, hitMarker.Width) : 0;
                    // The radius never drops below 8 pixels; for example, a 5x12 marker gives 12,
                    // while a null or 3x4 marker gives 8.
                    hitTestRadius = hitTestRadius < 8 ? 8 : hitTestRadius;
                    // Because the comparison is strict, a tie in distance keeps the series found
                    // first.
                    if (distance < minDistance && distance <= hitTestRadius)
                    {
                        minDistance = distance;
                        result = seriesInfo;
                    }
                }
            }

            // The result is null when no series reports a hit within its radius, and the
            // mouse-down handler then changes nothing.
            return result;
        }
    }
}
