/*
 * Positions data labels for bar series relative to the span between each data point and the series
 * zero line. GetLabelPosition converts the zero line value to a pixel coordinate and moves the
 * anchor along the value axis according to BarAnchorPoint. It then either applies an explicit
 * LabelVerticalAnchorPoint or lets GetDataLabelPosition choose a side automatically. In a vertical
 * chart the value axis runs along X, so every value-axis adjustment works on X instead of Y.
 */
namespace SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders
{
    using System;
    using System.Windows;

    using Annotations;

    /// <summary>
    ///     Defines a data label provider for <see cref="FastBarRenderableSeries" />
    /// </summary>
    public class BarDataLabelProvider : PointDataLabelProvider
    {
        private BarAnchorPoint _barAnchorPoint;

        /// <summary>
        ///     For the <see cref="FastBarRenderableSeries" />, sets where the DataLabel anchor point should be placed:
        ///     at the top of the bar, bottom of the bar, or center.
        /// </summary>
        public BarAnchorPoint BarAnchorPoint
        {
            get => _barAnchorPoint;
            set => SetLabelProperty(ref _barAnchorPoint, value);
        }

        /// <inheritdoc />
        public override Point GetLabelPosition(int index, Point anchorPoint, Size textSize, IRenderPassData renderPassData)
        {
            // The zero line's pixel coordinate gives the other end of the bar, so the anchor can
            // be moved to either end whichever way the bar grows.
            var zeroLineY = GetZeroLineY();
            var zeroLineCoordinate = renderPassData.YCoordinateCalculator.GetCoordinate(zeroLineY);

            var center = GetAnchorPoint(anchorPoint, zeroLineCoordinate, renderPassData.IsVerticalChart);
            if (LabelVerticalAnchorPoint != VerticalAnchorPoint.Auto)
                return ApplyTextPosition(center, textSize, LabelVerticalAnchorPoint);

            // A missing entry leaves yValue at 0, and that value still decides the Auto side
            // against the zero line.
            YValuesCache.TryGetValue(index, out double yValue);

            var yCoordCalc = renderPassData.YCoordinateCalculator as CoordinateCalculatorBase;
            // Only a CoordinateCalculatorBase can report flipped coordinates; any other calculator
            // counts as not flipped.
            var hasFlippedCoordinates = yCoordCalc != null && yCoordCalc.HasFlippedCoordinates;

            return GetDataLabelPosition(center, textSize, yValue, zeroLineY, renderPassData.IsVerticalChart, hasFlippedCoordinates);
        }

        private Point GetAnchorPoint(Point position, double zeroLineCoordinate, bool isVerticalChart)
        {
            switch (_barAnchorPoint)
            {
                case BarAnchorPoint.Top:
                    // Top takes the smaller pixel coordinate of point and zero line, and Bottom
                    // takes the larger, so a bar below the zero line still anchors at the matching
                    // edge. Center takes the midpoint: a point at 100 with the zero line at 300
                    // anchors at 200.
                    return isVerticalChart ? new Point(Math.Min(position.X, zeroLineCoordinate), position.Y)
                                           : new Point(position.X, Math.Min(position.Y, zeroLineCoordinate));
                case BarAnchorPoint.Bottom:
                    return isVerticalChart ? new Point(Math.Max(position.X, zeroLineCoordinate), position.Y)
                                           : new Point(position.X, Math.Max(position.Y, zeroLineCoordinate));
                case BarAnchorPoint.Center:
                    return isVerticalChart ? new Point((position.X + zeroLineCoordinate) * 0.5, position.Y)
                                           : new Point(position.X, (position.Y + zeroLineCoordinate) * 0.5);
                default:
                    // Auto, and any value not listed above, leaves the anchor on the data point.
                    return position;
            }
        }

        private Point GetDataLabelPosition(Point center, Size textSize, double yValue, double zeroLineY, bool isVerticalChart, bool hasFlippedCoordinates)
        {
            double horizontalOffset;
            double verticalOffset;
            VerticalAnchorPoint validLabelVerticalAnchor;

            if (_barAnchorPoint == BarAnchorPoint.Center)
            {
                return ApplyTextPosition(center, textSize, VerticalAnchorPoint.Center);
            }

            bool placeBefore;
            if (_barAnchorPoint == BarAnchorPoint.Auto)
            {
                // The comparison binds before the XOR. A value below the zero line sets
                // placeBefore, and a flipped axis inverts that choice.
                placeBefore = yValue < zeroLineY ^ hasFlippedCoordinates;
            }
            else
            {
                // Top sets placeBefore in a vertical chart, while Bottom sets it in a horizontal
                // chart. placeBefore then means text left of the anchor in a vertical chart, or a
                // Top text anchor in a horizontal one.
                placeBefore = isVerticalChart
                    ? _barAnchorPoint == BarAnchorPoint.Top
                    : _barAnchorPoint == BarAnchorPoint.Bottom;
            }

            if (isVerticalChart)
            {
                horizontalOffset = LabelPadding.Left - LabelPadding.Right;
                verticalOffset = LabelPadding.Top - LabelPadding.Bottom;

                // Text is vertically centred on the anchor. With placeBefore its right edge sits
                // at the anchor, otherwise its left edge does. With center.X 200, width 30, and
                // padding Left 4 and Right 0, placeBefore gives X 174.
                var y = center.Y - textSize.Height * 0.5 + verticalOffset;
                return placeBefore ? new Point(center.X - textSize.Width + horizontalOffset, y)
                                   : new Point(center.X + horizontalOffset, y);
            }

            validLabelVerticalAnchor = placeBefore ? VerticalAnchorPoint.Top : VerticalAnchorPoint.Bottom;
            return ApplyTextPosition(center, textSize, validLabelVerticalAnchor);
        }

        private double GetZeroLineY()
        {
            var renderableSeries = RenderableSeries as BaseRenderableSeries;

            // Series that are not BaseRenderableSeries use a zero line of 0.
            return renderableSeries == null ? 0 : renderableSeries.ZeroLineY;
        }
    }
}
