/*
 * Builds data labels for a stacked column series, anchors each one at the middle of its column
 * segment, and can hide labels that do not fit inside the segment. GenerateDataLabels converts
 * each point's stacked start and end values from the wrapper into pixel coordinates. It keeps them
 * per data index in labelBounds and stores the column width. GetLabelPosition and
 * ShouldDisplayLabel read this state afterwards, so they depend on a prior generation in the same
 * pass. In a one-hundred-percent group the label text is the point's share of the stacked range at
 * that X rather than its formatted value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Utility;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders
{
    /// <summary>
    /// Represents a concrete implementation of DataLabelProviderBase that works with StackedColumnRenderableSeries.
    /// Should be assigned to StackedColumnRenderableSeries.DataLabelProvider
    /// </summary>
    public class StackedColumnDataLabelProvider : BarDataLabelProvider
    {
        /// <summary>
        /// Pixel coordinates of a segment's two stacked ends as converted by the Y calculator;
        /// either one may be the larger.
        /// </summary>
        private struct BoundsEntry
        {
            public double StartCoordinate;

            public double EndCoordinate;
        }

        /// <summary>
        /// Bounds per data index, filled by GenerateDataLabels and read by GetLabelPosition and
        /// ShouldDisplayLabel; a repeated index keeps only the last entry.
        /// </summary>
        private readonly Dictionary<int, BoundsEntry> labelBounds = new Dictionary<int, BoundsEntry>();

        /// <summary>
        /// Column width from the most recent GenerateDataLabels, reused by ShouldDisplayLabel as
        /// the space available across the column.
        /// </summary>
        private double columnWidth;

        private bool hideIfExceedsBounds = true;

        /// <summary>
        /// Render pass position that yValueSelector reads; the selector is a closure over this
        /// field, so the field must be set before each GetYRangeAtX call.
        /// </summary>
        private int currentPointIndex;

        private readonly Func<IStackedColumnRenderableSeries, double> yValueSelector;

        public StackedColumnDataLabelProvider()
        {
            // This format also drives the percentage text, so a share of 25 becomes 25.00%.
            LabelTextFormatting = "F2";
            yValueSelector = stackedSeries =>
            {
                // For each stacked series, the render position is mapped to that series' data
                // index and the stored Y value is read there. Each series in the group is
                // therefore expected to have a point at that position.
                int key = stackedSeries.CurrentRenderPassData.PointSeries.Indexes[currentPointIndex];
                return ((IComparable)stackedSeries.DataSeries.YValues[key]).ToDouble();
            };
        }

        /// <summary>
        /// Gets or sets whether to hide label if it's bounds exceed series bounds
        /// </summary>
        /// <value>
        /// <c>true</c> if hide label when it exceeds bounds; otherwise, <c>false</c>.
        /// </value>
        public bool HideIfExceedsBounds
        {
            get { return hideIfExceedsBounds; }

            set { this.SetLabelProperty(ref hideIfExceedsBounds, value); }
        }

        /// <inheritdoc />
        public override IReadOnlyList<DataLabel> GenerateDataLabels(IRenderPassData renderPassData)
        {
            List<DataLabel> labels = LabelsCache;
            labels.Clear();

            // Cleared together with the labels, so bounds from an earlier pass cannot place or
            // hide new labels.
            labelBounds.Clear();

            if (!(RenderableSeries is StackedColumnRenderableSeries series))
            {
                return base.GenerateDataLabels(renderPassData);
            }

            IStackedColumnsWrapper wrapper = series.Wrapper;
            if (wrapper == null)
            {
                return LabelsCache;
            }

            IPointSeries pointSeries = renderPassData.PointSeries;
            // A missing data series is rejected here because Y values are read from it, not from
            // the point series.
            if (pointSeries == null || series.DataSeries == null)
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

            columnWidth = wrapper.CalculateColumnWidth(series, out double columnSpacing);

            XValueProvider xValues = new XValueProvider(pointSeries, xCalculator is ICategoryCoordinateCalculator);

            Values<int> indexes = pointSeries.Indexes;
            // Values are read by data index, so each label uses the value stored at index.
            IList yValues = series.DataSeries.YValues;

            // Checked once per pass; it decides between percentage text and formatted value text
            // for all points.
            bool isOneHundredPercent = wrapper.IsOneHundredPercentGroup(series.StackedGroupId);
            bool isTooDense = IsTooDenseForLabels(xCalculator, xValues[0], xValues[count - 1], count);

            for (int j = 0; j < count; j++)
            {
                int index = indexes[j];
                if (ShouldSkipIndex(index))
                {
                    continue;
                }

                double xValue = xValues[j];
                double yValue = ((IComparable)yValues[index]).ToDouble();

                string text;
                if (isOneHundredPercent)
                {
                    // Must be set before GetYRangeAtX, whose selector reads this field for each
                    // series in the group.
                    currentPointIndex = j;
                    IRange yRange = wrapper.GetYRangeAtX(series, yValueSelector);
                    // The share is the value over the range's span: a value of 25 in a range
                    // spanning 100 gives 25. A null range or a zero span gives 0.
                    double percentage = yRange != null && (double)yRange.Diff != 0d
                        ? yValue / (double)yRange.Diff * 100d
                        : 0d;
                    string percentText = percentage.ToString(LabelTextFormatting) + "%";
                    text = percentText;
                }
                else
                {
                    text = GetLabelText(index, yValue);
                }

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
                // The anchor is the midpoint of the segment, so coordinates 100 and 140 give 120.
                double yCoordinate = (startCoordinate + endCoordinate) * 0.5;
                double xCoordinate = wrapper.CalculateShiftedColumnCenter(series, xValue, columnWidth, columnSpacing);

                // Kept for later placement and for the fit test in ShouldDisplayLabel.
                labelBounds[index] = new BoundsEntry { StartCoordinate = startCoordinate, EndCoordinate = endCoordinate };

                // On a vertical chart the axes swap, so the value coordinate becomes the screen X.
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
                // Without recorded bounds the text is centred on its anchor.
                return ApplyTextPosition(anchorPoint, textSize, SciChart.Charting.Visuals.Annotations.VerticalAnchorPoint.Center);
            }

            bool isVerticalChart = renderPassData.IsVerticalChart;

            Point position;
            // Top takes the smaller stored coordinate and Bottom the larger; any other
            // BarAnchorPoint keeps the midpoint anchor.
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
                    // example, edge (100, 50), text 40 by 10 and no padding give (60, 45).
                    return new Point(position.X - textSize.Width + horizontalOffset,
                        position.Y - textSize.Height * 0.5 + verticalOffset);
                }

                return ApplyTextPosition(position, textSize, SciChart.Charting.Visuals.Annotations.VerticalAnchorPoint.Bottom);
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

            // Any other BarAnchorPoint centres the text on the segment midpoint.
            return ApplyTextPosition(position, textSize, SciChart.Charting.Visuals.Annotations.VerticalAnchorPoint.Center);
        }

        internal override bool ShouldDisplayLabel(in DataLabel label, IRenderPassData renderPassData)
        {
            if (HideIfExceedsBounds == false)
            {
                return true;
            }

            // Labels without recorded bounds, such as those from base generation, are shown.
            if (labelBounds.TryGetValue(label.Key, out BoundsEntry bounds) == false)
            {
                return true;
            }

            // The segment's pixel length runs along the value axis, and columnWidth runs across
            // it; on a vertical chart the two swap roles. For example, on a horizontal chart with
            // width 20, bounds 100 and 130 give 30: an 18 by 12 label shows, while a 25 wide label
            // is hidden.
            double barLength = Math.Abs(bounds.StartCoordinate - bounds.EndCoordinate);

            bool isVerticalChart = renderPassData.IsVerticalChart;
            double availableWidth = isVerticalChart ? barLength : columnWidth;
            double availableHeight = isVerticalChart ? columnWidth : barLength;

            if (label.Size.Width > availableWidth)
            {
                return false;
            }

            return label.Size.Height <= availableHeight;
        }

        /// <summary>
        /// The result is a hash of visibility flags rather than a count. It starts at 17, and each
        /// series multiplies the value by 31 and adds 1 if visible. A visible then a hidden series
        /// gives 528, then 16368.
        /// </summary>
        internal override int GetLabelCapacity(IRenderPassData renderPassData)
        {
            int i = 0;

            if (!(RenderableSeries is StackedColumnRenderableSeries series))
            {
                return 0;
            }

            IStackedColumnsWrapper wrapper = series.Wrapper;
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

            // With the bounds removed, placement falls back to centring and the fit test shows
            // every label until labels are generated again.
            labelBounds.Clear();
        }
    }
}
