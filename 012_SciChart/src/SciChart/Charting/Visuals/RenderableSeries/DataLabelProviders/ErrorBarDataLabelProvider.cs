/*
 * Generates and positions data labels for error bar points, anchoring each label at the Y value
 * and optionally moving it to the high or low end of the bar. GenerateDataLabels rebuilds
 * LabelsCache together with a private dictionary of each point's high and low pixel coordinates,
 * keyed by data index. GetLabelPosition reads that dictionary, so it depends on the labels having
 * been generated earlier in the same pass. Data that is not an HlcPointSeries falls through to the
 * inherited bar logic. ClearCaches empties the dictionary along with the base caches.
 */
namespace SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders
{
    using System;
    using System.Collections.Generic;
    using System.Windows;

    using SciChart.Charting.Model.DataSeries;
    using SciChart.Charting.Numerics.CoordinateCalculators;
    using SciChart.Charting.Visuals.Annotations;
    using SciChart.Charting.Visuals.RenderableSeries;

    /// <summary>
    ///     Defines a data label provider for error bars series
    /// </summary>
    public class ErrorBarDataLabelProvider : BarDataLabelProvider
    {
        /// <summary>
        /// Holds the pixel extents of each labelled error bar, keyed by data index. An entry exists
        /// only for points that produced a label.
        /// </summary>
        private readonly Dictionary<int, ErrorBarExtents> _cache = new Dictionary<int, ErrorBarExtents>();

        private struct ErrorBarExtents
        {
            public double HighCoordinate;
            public double LowCoordinate;
        }

        /// <inheritdoc />
        public override IReadOnlyList<DataLabel> GenerateDataLabels(IRenderPassData renderPassData)
        {
            // Both caches are cleared before any early return, so an empty or fallback pass leaves
            // no stale extents.
            LabelsCache.Clear();
            _cache.Clear();
            var pointSeries = renderPassData.PointSeries as HlcPointSeries;
            if (pointSeries == null)
            {
                return base.GenerateDataLabels(renderPassData);
            }

            int pointCount = pointSeries.Count;
            // Zero points, or more than PointCountThreshold, produces no labels at all.
            if (pointCount <= 0 || pointCount > PointCountThreshold)
            {
                return LabelsCache;
            }

            var xCoordCalc = renderPassData.XCoordinateCalculator;

            var yCoordCalc = renderPassData.YCoordinateCalculator;

            var xValues = new XValueProvider(pointSeries, xCoordCalc is ICategoryCoordinateCalculator);

            var indexes = pointSeries.Indexes;

            var yValues = pointSeries.YValues;

            var highValues = pointSeries.HighValues;

            var lowValues = pointSeries.LowValues;

            var isVerticalChart = renderPassData.IsVerticalChart;

            // The density check uses only the first and last X values and the count, and its
            // result applies to every point in the loop.
            var tooDense = IsTooDenseForLabels(xCoordCalc, xValues[0], xValues[pointCount - 1], pointCount);

            for (int i = 0; i < pointCount; i++)
            {
                var xValue = xValues[i];
                // The data index, not i, keys the skip test, label text, colour, the label and the
                // extents cache.
                var index = indexes[i];

                if (ShouldSkipIndex(index))
                {
                    continue;
                }

                var yValue = yValues[i];
                var labelText = GetLabelText(index, yValue);

                // Points without text are skipped before any coordinate work, so they have no
                // cached extents either.
                if (string.IsNullOrEmpty(labelText))
                {
                    continue;
                }

                var valueTransformed = xCoordCalc.GetCoordinate(xValue);

                var highCoordinate = yCoordCalc.GetCoordinate(highValues[i]);
                var yCoordinate = yCoordCalc.GetCoordinate(yValue);
                var lowCoordinate = yCoordCalc.GetCoordinate(lowValues[i]);

                // High and low are cached as pixels, so positioning later needs no
                // value-to-coordinate conversion.
                _cache[index] = new ErrorBarExtents { HighCoordinate = highCoordinate, LowCoordinate = lowCoordinate };

                // The anchor sits at the Y value. A vertical chart swaps the pair because its
                // value axis is X.
                var position = isVerticalChart ? new Point(yCoordinate, valueTransformed) : new Point(valueTransformed, yCoordinate);

                if (tooDense)
                {
                    position = renderPassData.TransformationStrategy.ReverseTransform(position);
                }

                LabelsCache.Add(new DataLabel
                {
                    Key = index,
                    Text = labelText,
                    AnchorPoint = position,
                    Color = GetLabelColor(index, yValue),
                    IsVisible = true
                });
            }

            return LabelsCache;
        }

        /// <inheritdoc />
        public override Point GetLabelPosition(int index, Point anchorPoint, Size textSize, IRenderPassData renderPassData)
        {
            // Without cached extents the label is centred on the given anchor, unlike the box plot
            // provider's Bottom fallback.
            if (!_cache.TryGetValue(index, out ErrorBarExtents item))
            {
                return ApplyTextPosition(anchorPoint, textSize, VerticalAnchorPoint.Center);
            }

            var isVerticalChart = renderPassData.IsVerticalChart;

            // Taking Math.Min for Top and Math.Max for Bottom selects the end by screen position
            // rather than by which of high and low is larger. With high at 50 and low at 150, Top
            // anchors at 50 and Bottom at 150. Other settings keep the Y-value anchor.
            var center = BarAnchorPoint == SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders.BarAnchorPoint.Top
                ? isVerticalChart ? new Point(Math.Min(item.HighCoordinate, item.LowCoordinate), anchorPoint.Y) : new Point(anchorPoint.X, Math.Min(item.HighCoordinate, item.LowCoordinate))
                : BarAnchorPoint == SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders.BarAnchorPoint.Bottom
                    ? isVerticalChart ? new Point(Math.Max(item.HighCoordinate, item.LowCoordinate), anchorPoint.Y) : new Point(anchorPoint.X, Math.Max(item.HighCoordinate, item.LowCoordinate))
                    : anchorPoint;

            // if specific position is set
            if (LabelVerticalAnchorPoint != VerticalAnchorPoint.Auto)
            {
                return ApplyTextPosition(center, textSize, LabelVerticalAnchorPoint);
            }

            // try find out anchor point location automatically:

            switch (BarAnchorPoint)
            {
                // In a vertical chart, Top puts the text's right edge at the anchor, vertically
                // centred and offset by the padding differences. In a horizontal chart it applies
                // a Bottom text anchor.
                case SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders.BarAnchorPoint.Top:
                    {
                        if (isVerticalChart)
                        {
                            var padding = LabelPadding;
                            var dx = padding.Left - padding.Right;
                            var dy = padding.Top - padding.Bottom;
                            return new Point(center.X - textSize.Width + dx, center.Y - textSize.Height * 0.5 + dy);
                        }

                        return ApplyTextPosition(center, textSize, VerticalAnchorPoint.Bottom);
                    }

                // Bottom is the mirror case: in a vertical chart the text's left edge sits at the
                // anchor, and otherwise a Top text anchor is used.
                case SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders.BarAnchorPoint.Bottom:
                    {
                        if (isVerticalChart)
                        {
                            var padding = LabelPadding;
                            var dx = padding.Left - padding.Right;
                            var dy = padding.Top - padding.Bottom;
                            return new Point(center.X + dx, center.Y - textSize.Height * 0.5 + dy);
                        }

                        return ApplyTextPosition(center, textSize, VerticalAnchorPoint.Top);
                    }

                // Auto and Center keep the Y-value anchor and use a Bottom text anchor.
                default:
                    return ApplyTextPosition(center, textSize, VerticalAnchorPoint.Bottom);
            }
        }

        /// <summary>
        /// The extents are cleared together with the base caches, so positions never rely on a
        /// discarded pass.
        /// </summary>
        internal override void ClearCaches(bool force)
        {
            base.ClearCaches(force);
            _cache.Clear();
        }
    }
}
