/*
 * Builds data labels for a stacked box plot series and places them against each box's stacked
 * extent. GenerateDataLabels walks the render pass points and asks the series' wrapper for each
 * box's accumulated start and end values. It converts them to pixel coordinates and stores them
 * per data index in labelBounds. GetLabelPosition reads those stored bounds, so it depends on
 * GenerateDataLabels having run in the same pass; each new generation and ClearCaches empty them.
 * GetLabelCapacity folds the visibility of each series in the same stacked group into one number.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Utility;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders
{
    /// <summary>
    /// Represents a concrete implementation of DataLabelProviderBase that works with StackedBoxPlotRenderableSeries.
    /// Should be assigned to StackedBoxPlotRenderableSeries.DataLabelProvider
    /// </summary>
    public class StackedBoxPlotDataLabelProvider : BarDataLabelProvider
    {
        /// <summary>
        /// Pixel coordinates of a box's two stacked ends as converted by the Y calculator; either
        /// one may be the larger.
        /// </summary>
        private struct BoundsEntry
        {
            public double StartCoordinate;

            public double EndCoordinate;
        }

        /// <summary>
        /// Bounds per data index, filled by GenerateDataLabels and read by GetLabelPosition; a
        /// repeated index keeps only the last entry.
        /// </summary>
        private readonly Dictionary<int, BoundsEntry> labelBounds = new Dictionary<int, BoundsEntry>();

        public StackedBoxPlotDataLabelProvider()
        {
        }

        /// <inheritdoc />
        public override IReadOnlyList<DataLabel> GenerateDataLabels(IRenderPassData renderPassData)
        {
            List<DataLabel> labels = LabelsCache;
            // The cached list is cleared first, so each early return below hands back an empty
            // list rather than labels from an earlier pass.
            labels.Clear();

            // Old bounds are dropped so GetLabelPosition cannot place a label against a box from
            // an earlier pass.
            labelBounds.Clear();

            if (!(RenderableSeries is StackedBoxPlotRenderableSeries series))
            {
                // With another series type no bounds are recorded, so GetLabelPosition uses its
                // bottom-anchored fallback for these labels.
                return base.GenerateDataLabels(renderPassData);
            }

            IStackedBoxPlotWrapper wrapper = series.Wrapper;
            if (wrapper == null)
            {
                return LabelsCache;
            }

            IPointSeries pointSeries = renderPassData.PointSeries;
            if (pointSeries == null)
            {
                return LabelsCache;
            }

            int count = pointSeries.Count;
            if (count <= 0 || count > PointCountThreshold)
            {
                return LabelsCache;
            }

            bool isVerticalChart = renderPassData.IsVerticalChart;
            ICoordinateCalculator<double> xCalculator = renderPassData.XCoordinateCalculator;
            ICoordinateCalculator<double> yCalculator = renderPassData.YCoordinateCalculator;

            double columnWidth = wrapper.CalculateColumnWidth(series, out double columnSpacing);

            XValueProvider xValues = new XValueProvider(pointSeries, xCalculator is ICategoryCoordinateCalculator);

            Values<int> indexes = pointSeries.Indexes;
            Values<double> yValues = pointSeries.YValues;

            // Density is judged once, before the loop, from the first and last X values and the
            // point count.
            bool isTooDense = IsTooDenseForLabels(xCalculator, xValues[0], xValues[count - 1], count);

            for (int j = 0; j < count; j++)
            {
                // index is the position in the data series and serves as both label key and bounds
                // key, while j is the position in the render pass point series.
                int index = indexes[j];
                if (ShouldSkipIndex(index))
                {
                    continue;
                }

                double xValue = xValues[j];
                double yValue = yValues[j];
                string text = GetLabelText(index, yValue);
                if (string.IsNullOrEmpty(text))
                {
                    continue;
                }

                // The wrapper supplies the stacked start and end values for point j; a null result
                // leaves the point without a label.
                Tuple<double, double> accumulated = wrapper.AccumulateYValueAtX(series, j, true);
                if (accumulated == null)
                {
                    continue;
                }

                double startCoordinate = yCalculator.GetCoordinate(accumulated.Item1);
                double endCoordinate = yCalculator.GetCoordinate(accumulated.Item2);
                // The anchor sits at the point's own Y value, not at the middle of the stacked
                // extent.
                double yCoordinate = yCalculator.GetCoordinate(yValue);
                double xCoordinate = wrapper.CalculateShiftedColumnCenter(series, xValue, columnWidth, columnSpacing);

                labelBounds[index] = new BoundsEntry { StartCoordinate = startCoordinate, EndCoordinate = endCoordinate };

                // On a vertical chart the axes swap, so the Y coordinate becomes the screen X.
                Point anchorPoint = isVerticalChart
                    ? new Point(yCoordinate, xCoordinate)
                    : new Point(xCoordinate, yCoordinate);
                anchorPoint = renderPassData.TransformationStrategy.ReverseTransform(anchorPoint);

                labels.Add(
                    new DataLabel
                    {
                        Key = index,
                        Text = text,
                        AnchorPoint = anchorPoint,
                        Color = GetLabelColor(index, yValue),
                        IsVisible = true
                    });

                // When too dense, the loop ends after the first label that is added, so at most
                // one label is produced.
                if (isTooDense)
                {
                    break;
                }
            }

            return LabelsCache;
        }

        /// <inheritdoc />
        public override Point GetLabelPosition(int index, Point anchorPoint, Size textSize, IRenderPassData renderPassData)
        {
            bool hasBounds = labelBounds.TryGetValue(index, out BoundsEntry bounds);
            if (hasBounds == false)
            {
                // Without recorded bounds the label is placed as if anchored at its bottom.
                return ApplyTextPosition(anchorPoint, textSize, SciChart.Charting.Visuals.Annotations.VerticalAnchorPoint.Bottom);
            }

            bool isVerticalChart = renderPassData.IsVerticalChart;

            Point position;
            // Top takes the smaller stored coordinate and Bottom the larger; any other
            // BarAnchorPoint keeps the anchor point.
            if (BarAnchorPoint == BarAnchorPoint.Top)
            {
                double top = Math.Min(bounds.StartCoordinate, bounds.EndCoordinate);
                position = isVerticalChart ? new Point(top, anchorPoint.Y) : new Point(anchorPoint.X, top);
            }
            else if (BarAnchorPoint == BarAnchorPoint.Bottom)
            {
                double bottom = Math.Max(bounds.StartCoordinate, bounds.EndCoordinate);
                position = isVerticalChart ? new Point(bottom, anchorPoint.Y) : new Point(anchorPoint.X, bottom);
            }
            else
            {
                position = anchorPoint;
            }

            // An explicit vertical anchor replaces the automatic placement below.
            if (LabelVerticalAnchorPoint != SciChart.Charting.Visuals.Annotations.VerticalAnchorPoint.Auto)
            {
                return ApplyTextPosition(position, textSize, LabelVerticalAnchorPoint);
            }

            double horizontalOffset;
            double verticalOffset;
            if (BarAnchorPoint == BarAnchorPoint.Top)
            {
                if (isVerticalChart)
                {
                    horizontalOffset = LabelPadding.Left - LabelPadding.Right;
                    verticalOffset = LabelPadding.Top - LabelPadding.Bottom;

                    // The text goes to the left of the edge and is centred across the column. For
                    // example, position (100, 50), text 40 by 10, padding Left 2 and the rest 0
                    // gives (62, 45).
                    return new Point(position.X - textSize.Width + horizontalOffset,
                        position.Y - textSize.Height * 0.5 + verticalOffset);
                }

                return ApplyTextPosition(position, textSize,  SciChart.Charting.Visuals.Annotations.VerticalAnchorPoint.Bottom);
            }

            if (BarAnchorPoint == BarAnchorPoint.Bottom)
            {
                if (isVerticalChart)
                {
                    double bottomHorizontalOffset = LabelPadding.Left - LabelPadding.Right;
                    double bottomVerticalOffset = LabelPadding.Top - LabelPadding.Bottom;

                    // The text starts at the edge and extends to the right, again centred across
                    // the column.
                    return new Point(position.X + bottomHorizontalOffset,
                        position.Y - textSize.Height * 0.5 + bottomVerticalOffset);
                }

                return ApplyTextPosition(position, textSize, SciChart.Charting.Visuals.Annotations.VerticalAnchorPoint.Top);
            }

            return ApplyTextPosition(position, textSize, SciChart.Charting.Visuals.Annotations.VerticalAnchorPoint.Bottom);
        }

        /// <summary>
        /// The result is a hash of visibility flags rather than a count. It starts at 17, and each
        /// series multiplies the value by 31 and adds 1 if visible. A visible then a hidden series
        /// gives 17*31+1 = 528, then 528*31 = 16368.
        /// </summary>
        internal override int GetLabelCapacity(IRenderPassData renderPassData)
        {
            int i = 0;

            if (!(RenderableSeries is StackedBoxPlotRenderableSeries series))
            {
                return 0;
            }

            IStackedBoxPlotWrapper wrapper = series.Wrapper;
            var stackedSeries = wrapper == null ? null : wrapper.GetStackedSeriesFromSameGroup(series.StackedGroupId);
            if (stackedSeries == null)
            {
                return 0;
            }

            int hashCode = 17;
            for (; i < stackedSeries.Count; i++)
            {
                hashCode = (hashCode * 31) + (stackedSeries[i].IsVisible ? 1 : 0);
            }

            return hashCode;
        }

        internal override void ClearCaches(bool clearAll)
        {
            base.ClearCaches(clearAll);

            // With the bounds removed, later GetLabelPosition calls fall back until labels are
            // generated again.
            labelBounds.Clear();
        }
    }
}
