/*
 * Shows a tooltip, and optionally a line joining it to a data point, for radar polygon series
 * while the mouse moves over the chart. OnAttached creates the tooltip control, and the first
 * ShowTooltipContainer call adds it and the line to the modifier surface. Later moves only change
 * their DataContext and position. Each move first checks which series polygons contain the cursor,
 * then may switch to the closest data point within a small radius. The template and style
 * properties are applied at that first add, or at once through the change callbacks if the control
 * already exists. OnDetached removes both visuals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Shapes;
using SciChart.Charting.Model.ChartData;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.PointMarkers;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Extensions;
using SciChart.Core.Utility.Mouse;
using SciChart.Drawing.Utility;

namespace SciChart.Charting.ChartModifiers
{
    public class RadarTooltipModifier : RadarChartModifierBase
    {
        public static readonly DependencyProperty TooltipTemplateProperty = DependencyProperty.Register("TooltipTemplate", typeof(DataTemplate), typeof(RadarTooltipModifier), new PropertyMetadata(null, tooltipTemplatePropertyChanged));
        public static readonly DependencyProperty ShowTooltipProperty = DependencyProperty.Register("ShowTooltip", typeof(bool), typeof(RadarTooltipModifier), new PropertyMetadata(false));
        public static readonly DependencyProperty TooltipContainerStyleProperty = DependencyProperty.Register("TooltipContainerStyle", typeof(Style), typeof(RadarTooltipModifier), new PropertyMetadata(null, tooltipContainerStylePropertyChanged));
        public static readonly DependencyProperty StikerLineStyleProperty = DependencyProperty.Register("StikerLineStyle", typeof(Style), typeof(RadarTooltipModifier), new PropertyMetadata(null));
        /// <summary>
        /// The default snapping anchors the tooltip at the data point and shows the line; Cursor
        /// mode anchors it at the mouse instead.
        /// </summary>
        public static readonly DependencyProperty SnappingModeProperty = DependencyProperty.Register("SnappingMode", typeof(TooltipSnappingMode), typeof(RadarTooltipModifier), new PropertyMetadata(TooltipSnappingMode.TooltipWithStikerLine));
        private RadarTooltipControl _tooltipContainer;
        private Line _stikerLine;

        public RadarTooltipModifier()
        {
            DefaultStyleKey = typeof(RadarTooltipModifier);

            // The line is created once and reused across attach and detach. Its Style is bound to
            // StikerLineStyle, so style changes reach it without a change callback.
            _stikerLine = new Line();
            Binding bind = new Binding
            {
                Source = this,
                Path = new PropertyPath(StikerLineStyleProperty.Name),
            };
            _stikerLine.SetBinding(StyleProperty, bind);
        }

        public TooltipSnappingMode SnappingMode
        {
            get { return (TooltipSnappingMode)GetValue(SnappingModeProperty); }
            set { SetValue(SnappingModeProperty, value); }
        }

        public Style StikerLineStyle
        {
            get { return (Style)GetValue(StikerLineStyleProperty); }
            set { SetValue(StikerLineStyleProperty, value); }
        }

        public Style TooltipContainerStyle
        {
            get { return (Style)GetValue(TooltipContainerStyleProperty); }
            set { SetValue(TooltipContainerStyleProperty, value); }
        }

        public bool ShowTooltip
        {
            get { return (bool)GetValue(ShowTooltipProperty); }
            set { SetValue(ShowTooltipProperty, value); }
        }

        public DataTemplate TooltipTemplate
        {
            get { return (DataTemplate)GetValue(TooltipTemplateProperty); }
            set { SetValue(TooltipTemplateProperty, value); }
        }

        public override void OnModifierMouseMove(ModifierMouseArgs mouseEventArgs)
        {
            // ShowTooltip defaults to false, so nothing happens on mouse move until it is enabled.
            if (!ShowTooltip)
            {
                return;
            }

            var point = mouseEventArgs.MousePoint;
            // This is a lazy iterator: every enumeration below repeats the polygon and series hit
            // tests.
            var series = GetRadarSeriesUnderMouse(point);

            RadarSeriesInfo seriesInfo = null;
            if (series != null)
            {
                // Selected series are yielded after unselected ones, so the last entry comes from
                // a selected series whenever the cursor is inside one.
                seriesInfo = series.LastOrDefault();

                // A null or unfilled hit does not stand for the area under the cursor, so the
                // closest data point is used instead. If there is none near enough, the fallback
                // below may still pick a filled hit.
                if (seriesInfo == null || !seriesInfo.IsFilled)
                {
                    seriesInfo = GetNearestDataPointSeriesInfo(mouseEventArgs.MousePoint);
                }
            }

            // This is the last hit whose polygon is filled, used when the nearest-point search
            // found nothing.
            seriesInfo = seriesInfo ?? series.LastOrDefault(x => x.IsFilled);

            if (seriesInfo != null)
            {
                ShowTooltipContainer(mouseEventArgs.MousePoint, seriesInfo);
            }
            else
            {
                _tooltipContainer.Visibility = Visibility.Collapsed;
                _stikerLine.Visibility = Visibility.Collapsed;
            }
        }

        private IEnumerable<RadarSeriesInfo> GetRadarSeriesUnderMouse(Point mousePoint)
        {
            // Unselected series are checked first and selected ones second. This order is what
            // makes LastOrDefault in the caller prefer selected series. Every series is cast to
            // RadarPolygonRenderableSeries.
            foreach (var radarPolygonRenderableSeries in ParentSurface.RenderableSeries.Where(x => !x.IsSelected && x.IsValidForDrawing).Cast<RadarPolygonRenderableSeries>())
            {
                if (PointUtil.IsHitOnPolygon(mousePoint, radarPolygonRenderableSeries.GetPolygonPoints(true).ToArray()))
                {
                    var radarSeriesInfo = radarPolygonRenderableSeries.HitTest(mousePoint);
                    yield return radarSeriesInfo;
                }
            }

            foreach (var radarPolygonRenderableSeries in ParentSurface.SelectedRenderableSeries.Where(x => x.IsValidForDrawing).Cast<RadarPolygonRenderableSeries>())
            {
                if (PointUtil.IsHitOnPolygon(mousePoint, radarPolygonRenderableSeries.GetPolygonPoints(true).ToArray()))
                {
                    var radarSeriesInfo = radarPolygonRenderableSeries.HitTest(mousePoint);
                    yield return radarSeriesInfo;
                }
            }
        }

        /// <summary>
        /// Returns the hit-test result whose data point is closest to the mouse, counting only
        /// points within the hit radius. Returns null when no series has a point that close.
        /// </summary>
        protected RadarSeriesInfo GetNearestDataPointSeriesInfo(Point mousePoint)
        {
            RadarSeriesInfo closestSeries = null;
            var closestDistance = Double.MaxValue;

            foreach (var renderableSeries in ParentSurface.RenderableSeries)
            {
                RadarSeriesInfo radarInfo = renderableSeries.HitTest(mousePoint);
                if (radarInfo != null)
                {
                    var distanceToPoint = PointUtil.Distance(mousePoint, radarInfo.XyCoordinate);
                    double maxDataPointDimension = 0;

                    var pointMarker = radarInfo.PointMarker;
                    if (pointMarker != null)
                    {
                        maxDataPointDimension = Math.Max(pointMarker.Height, pointMarker.Width);
                    }

                    // The hit radius is the larger point-marker side, but never less than 8
                    // pixels. For example, a 6x10 marker gives 10, and a series with no marker
                    // gives 8.
                    maxDataPointDimension = maxDataPointDimension < 8 ? 8 : maxDataPointDimension;

                    // Strict less-than means that on equal distances the series met first keeps
                    // the match.
                    if (distanceToPoint < closestDistance && distanceToPoint <= maxDataPointDimension)
                    {
                        closestDistance = distanceToPoint;
                        closestSeries = radarInfo;
                    }
                }
            }

            return closestSeries;
        }

        private void ShowTooltipContainer(Point point, RadarSeriesInfo seriesInfo)
        {
            // On the first show after attaching, neither visual is on the surface yet. Both are
            // added, and the current template and style are applied. The z-indexes keep the
            // tooltip (2) above the line (1).
            if (!ModifierSurface.Children.Contains(_tooltipContainer))
            {
                _tooltipContainer.DataContext = seriesInfo;
                var template = TooltipTemplate;
                Panel.SetZIndex(_tooltipContainer, 2);
                ModifierSurface.Children.Add(_tooltipContainer);
                _tooltipContainer.Style = TooltipContainerStyle;
                _tooltipContainer.ContentTemplate = template;
                Panel.SetZIndex(_stikerLine, 1);
                ModifierSurface.Children.Add(_stikerLine);
                _stikerLine.DataContext = seriesInfo;
            }
            else
            {
                _tooltipContainer.DataContext = seriesInfo;
                _stikerLine.DataContext = seriesInfo;
            }

            var nearestPoint = seriesInfo.XyCoordinate;
            var bounds = new Rect(0, 0, ModifierSurface.ActualWidth, ModifierSurface.ActualHeight);
            // The anchor is the mouse point only in Cursor mode. In both other modes it is the
            // data point.
            var posPoint = SnappingMode == TooltipSnappingMode.Cursor ? point : nearestPoint;

            double left = posPoint.X + 5;
            double top = posPoint.Y;
            // The tooltip's ActualWidth and ActualHeight come from its last layout pass, so the
            // overflow checks below use its previous size.
            var containerBounds = new Rect(left, top, _tooltipContainer.ActualWidth, _tooltipContainer.ActualHeight);
            
            // If the tooltip would spill past the right edge, it flips to the left of the anchor.
            // For example, with a surface width of 400, a tooltip width of 100 and an anchor x of
            // 350, the right edge is 455, so left becomes 245.
            if (bounds.Right < containerBounds.Right)
            {
                left = posPoint.X - containerBounds.Width - 5;
            }

            // If the tooltip would spill past the bottom, it moves up by the overflow. For
            // example, with a surface height of 300, a tooltip height of 80 and an anchor y of
            // 260, the bottom is 340, so top becomes 220.
            if (bounds.Bottom < containerBounds.Bottom)
            {
                var deltaY = containerBounds.Bottom - bounds.Bottom;
                top -= deltaY;
            }

            // The line runs from the data point to the tooltip's centre, not to its corner.
            var xTooltip = _tooltipContainer.ActualWidth / 2 + left;
            var yTooltip = _tooltipContainer.ActualHeight / 2 + top;

            Canvas.SetLeft(_tooltipContainer, left);
            Canvas.SetTop(_tooltipContainer, top);

            _stikerLine.X1 = nearestPoint.X;
            _stikerLine.Y1 = nearestPoint.Y;
            _stikerLine.X2 = xTooltip;
            _stikerLine.Y2 = yTooltip;

            _tooltipContainer.Visibility = Visibility.Visible;
            // The line is positioned in every mode but shown only in TooltipWithStikerLine mode.
            _stikerLine.Visibility = SnappingMode == TooltipSnappingMode.TooltipWithStikerLine ? Visibility.Visible : Visibility.Collapsed;
        }

        private static void tooltipTemplatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var modifier = d as RadarTooltipModifier;
            var newTemplate = e.NewValue as DataTemplate;
            // Before the container exists there is nothing to update; ShowTooltipContainer reads
            // the current template when it first adds the control.
            if (modifier?._tooltipContainer != null)
            {
                modifier._tooltipContainer.ContentTemplate = newTemplate;
            }
        }

        private static void tooltipContainerStylePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var modifier = d as RadarTooltipModifier;
            var newStyle = e.NewValue as Style;
            // The same rule applies to the style: it is applied now if the container exists, or
            // read at the first show otherwise.
            if (modifier?._tooltipContainer != null)
            {
                modifier._tooltipContainer.Style = newStyle;
            }
        }

        public override void OnAttached()
        {
            var vscope = ParentSurface;
            var maingrid = vscope != null ? vscope.RootGrid : null;

            // The container is created only when the parent surface has a root grid. It is not
            // placed on the surface until the first tooltip is shown.
            if(maingrid != null)
            {
                _tooltipContainer = new RadarTooltipControl
                {
                    ClipToBounds = false
                };
            }
        }

        public override void OnDetached()
        {
            var vscope = ParentSurface;
            var maingrid = vscope != null ? vscope.RootGrid : null;

            if (maingrid != null)
            {
                var modifierSurface = ModifierSurface;
                if (modifierSurface != null && _tooltipContainer != null)
                {
                    modifierSurface.Children.Remove(_tooltipContainer);
                    modifierSurface.Children.Remove(_stikerLine);
                }
                // Clearing the field makes the next OnAttached build a fresh container. That new
                // container is not yet on the surface, so the first show adds it and the line
                // again.
                _tooltipContainer = null;
            }
        }
    }
}
