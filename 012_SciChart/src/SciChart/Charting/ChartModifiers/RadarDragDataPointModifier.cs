using System;
using System.Linq;
using System.Windows;
using SciChart.Charting.Model.ChartData;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.PointMarkers;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Utility.Mouse;
using SciChart.Data.Model;
using SciChart.Drawing.Utility;

namespace SciChart.Charting.ChartModifiers
{
    /// <summary>
    /// Defines a modifier on a radar chart that, when the mouse is over the data-series point-marker provides
    /// interactive dragging.
    /// </summary>
    public class RadarDragDataPointModifier : RadarChartModifierBase
    {
        private Point _mouseDownPoint;
        private Point _mousePoint;
        private RadarSeriesInfo _seriesInfo;

        /// <summary>
        /// An event which is raised when the mouse has been dragged by dragging the data-point
        /// </summary>
        public event EventHandler<DragDataPointChangedEventArgs> DragDataPointChanged;

        /// <summary>
        /// An event which is raised when dragging has started
        /// </summary>
        public event EventHandler<DragDataPointChangedEventArgs> DragStartedChanged;

        /// <summary>
        /// An event which is raised when dragging has ended
        /// </summary>
        public event EventHandler<DragDataPointChangedEventArgs> DragCompletedChanged;

        /// <summary>
        /// Gets whether the modifier is in the process of dragging a datapoint
        /// </summary>
        public bool IsDragging { get; protected set; }

        /// <summary>
        /// Called when a mouse down event occurs on the parent <see cref="ModifierSurface"/>.
        /// </summary>
        /// <param name="e">The <see cref="ModifierMouseArgs"/> describing the event.</param>
        public override void OnModifierMouseDown(ModifierMouseArgs e)
        {
            // A second press during a drag is ignored, so the drag started first keeps its series
            // info and capture.
            if (!IsEnabled || IsDragging || e.MouseButtons != MouseButtons.Left)
                return;

            var mousePoint = e.MousePoint;
            _seriesInfo = GetSeriesInfo(mousePoint);

            _mouseDownPoint = mousePoint;
            // Until the first move, start and complete events report the press position.
            _mousePoint = _mouseDownPoint;

            if (_seriesInfo != null)
                DragStartedChanged?.Invoke(this, new DragDataPointChangedEventArgs(_mousePoint, _seriesInfo.ClosestDataPoint));

            // Capture and IsDragging are set even when no marker was hit, so the matching mouse-up
            // always releases capture. Moves then do nothing because _seriesInfo is null.
            ModifierSurface.CaptureMouse();
            IsDragging = true;
        }

        /// <summary>
        /// Gets a value from the YAxis specified closest to the series point-markers. 
        /// </summary>
        /// <param name="mousePoint">The mouse point in parent surface viewport coordinates</param>
        /// <returns>The RadarSeriesInfo containing all the series data at the mouse location</returns>
        protected RadarSeriesInfo GetSeriesInfo(Point mousePoint)
        {
            RadarSeriesInfo retSeriesInfo = null;
            RadarSeriesInfo lastSeriesInfo = null;
            IPointMarker pointMarker;

            double distance;
            var closestDistance = double.MaxValue;
            
            foreach (var renderableSeries in ParentSurface.RenderableSeries)
            {
                lastSeriesInfo = renderableSeries.HitTest(mousePoint);

                if (lastSeriesInfo == null)
                    continue;

                distance = PointUtil.Distance(mousePoint, lastSeriesInfo.XyCoordinate);

                var markerSize = 0d;

                //find the marker size
                if (lastSeriesInfo.PointMarker != null)
                {
                    pointMarker = lastSeriesInfo.PointMarker;

                    markerSize = Math.Max(pointMarker.Height, pointMarker.Width);
                }

                //if the marker is too small to drag then increase the size of detection
                markerSize = markerSize < 8 ? 8 : markerSize;

                // A hit counts only within the marker's larger side (at least 8 px) of the mouse.
                // The nearest across all series wins, and on equal distance the earlier series is
                // kept.
                if (distance < closestDistance && distance <= markerSize)
                {
                    closestDistance = distance;
                    retSeriesInfo = lastSeriesInfo;
                }
            }

            return retSeriesInfo;
        }

        /// <summary>
        /// Called when a mouse up event occurs on the parent <see cref="ModifierSurface"/>.
        /// </summary>
        /// <param name="e">The <see cref="ModifierMouseArgs"/> describing the event.</param>
        public override void OnModifierMouseUp(ModifierMouseArgs e)
        {
            if (!IsEnabled || !IsDragging)
                return;

            IsDragging = false;
            _mouseDownPoint = new Point();

            // Raised only when a point was grabbed, matching the start event.
            if (_seriesInfo != null)
                DragCompletedChanged?.Invoke(this, new DragDataPointChangedEventArgs(_mousePoint, _seriesInfo.ClosestDataPoint));

            ModifierSurface.ReleaseMouseCapture();
        }

        /// <summary>
        /// Called when a mouse move event occurs on the parent <see cref="ModifierSurface"/>.
        /// </summary>
        /// <param name="e">The <see cref="ModifierMouseArgs"/> describing the event.</param>
        public override void OnModifierMouseMove(ModifierMouseArgs e)
        {
            if (!IsEnabled || !IsDragging || _seriesInfo == null)
                return;

            // The axis is found by the data point's AxisId. If no axis matches, the move is
            // ignored.
            var axis = ParentSurface.RadarAxes.FirstOrDefault(_ => _.Id.Equals(_seriesInfo.ClosestDataPoint.AxisId));

            if (axis == null)
                return;

            var parentSurface = ParentSurface;

            //now determine value of the transform point - mouse point
            _mousePoint = e.MousePoint;

            var renderSurface = parentSurface.RenderSurface;

            // The render surface centre is the polar origin for all the points below.
            var centreX = renderSurface.ActualWidth / 2;
            var centreY = renderSurface.ActualHeight / 2;

            var axisAngle = axis.AxisAngle + parentSurface.AxisAngleOffset;
            var visibleRange = (DoubleRange) axis.VisibleRange;

            //start point of the axis
            var ps = PointUtil.PolarToCartesianGrid(axisAngle, parentSurface.CentralAxisOffset, centreX, centreY);

            var mousePointAngle = PointUtil.XYCoordinateToPolarAngle(_mousePoint, ps.X, ps.Y, 0d);

            //offset of 180 added to always create the line on the opposite side
            var offsetAxisAngle = axisAngle - 180;

            // The perpendicular to the axis, wrapped into 0..360. For example, axisAngle 30 gives
            // angleMin -60 → 300 and angleMax 120.
            var angleMin = axisAngle - 90;
            var angleMax = axisAngle + 90;

            angleMin = angleMin < 0 ? angleMin += 360 : angleMin;
            angleMax = angleMax > 360 ? angleMax -= 360 : angleMax;

            var date = axisAngle < 90 || axisAngle > 270;

            // Ends of a line through the centre, perpendicular to the axis and AxisLength long on
            // each side.
            var startPoint = PointUtil.PolarToCartesianGrid(angleMin, axis.AxisLength, centreX, centreY);
            var endPoint = PointUtil.PolarToCartesianGrid(angleMax, axis.AxisLength, centreX, centreY);

            // Point AxisLength from the mouse in the direction opposite the axis. The mouse and
            // this point form a line parallel to the axis.
            var extendedPoint = PointUtil.PolarToCartesianGrid(offsetAxisAngle, axis.AxisLength, _mousePoint.X, _mousePoint.Y);

            // Where that parallel line crosses the perpendicular. Its distance from the mouse is
            // how far the mouse lies along the axis.
            var snappedPoint = FindInterception(startPoint, endPoint, _mousePoint, extendedPoint);

            //value makes sense for both +/- directions from the start position
            var tempDistance = PointUtil.XYCoordinateToPolarDistance(_mousePoint, snappedPoint.X, snappedPoint.Y, parentSurface.CentralAxisOffset);
            var newSnappedPoint = PointUtil.PolarToCartesianGrid(offsetAxisAngle, tempDistance, _mousePoint.X, _mousePoint.Y);

            //get the distance
            tempDistance = PointUtil.XYCoordinateToPolarDistance(_mousePoint, newSnappedPoint.X, newSnappedPoint.Y, parentSurface.CentralAxisOffset);

            //value corresponding to the coordinate on the axis
            double value = (double) axis.GetDataValue(tempDistance + parentSurface.CentralAxisOffset);

            // True when the mouse angle, seen from the axis start point, lies within ±90 degrees
            // of the axis, i.e. on the axis side of the perpendicular line. When date is set, that
            // range wraps past 0/360 and is tested as two pieces.
            var inBetween = date ? mousePointAngle < angleMax ? mousePointAngle <= angleMax : mousePointAngle >= angleMin : mousePointAngle <= angleMax && mousePointAngle >= angleMin;

            //value should be clamped to the min/max visible range
            value = value > visibleRange.Max ? visibleRange.Max : value;
            // Dragging behind the perpendicular line through the centre pins the value to the
            // visible minimum.
            value = inBetween ? value : visibleRange.Min;

            // The data point is changed in place. The redraw at the end of this method shows it.
            _seriesInfo.ClosestDataPoint.DataValue = value;

            if(DragDataPointChanged != null)
            {
                tempDistance = axis.GetCoordinate(value) - parentSurface.CentralAxisOffset;

                DragDataPointChanged(this, new DragDataPointChangedEventArgs(_mousePoint, _seriesInfo.ClosestDataPoint));
            }           

            OnInvalidateParentSurface();
        }

        private Point FindInterception(Point p1Start, Point p1End, Point p2Start, Point p2End)
        {
            Point point;

            PointUtil.LineIntersection2D(new PointUtil.Line(p1Start.X, p1Start.Y, p1End.X, p1End.Y), new PointUtil.Line(p2Start.X, p2Start.Y, p2End.X, p2End.Y), out point);

            return point;
        }
    }
}
