/*
 * Generates and positions data labels for box plot points, anchoring each label at the median and
 * optionally moving it to either end of the box's min-to-max span. GenerateDataLabels rebuilds
 * LabelsCache together with a private dictionary of each point's min and max pixel coordinates,
 * keyed by data index. GetLabelPosition reads that dictionary, so it depends on labels having been
 * generated earlier in the same pass. Data that is not a BoxPointSeries falls through to the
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
    ///     Defines a data label provider for <see cref="FastBoxPlotRenderableSeries" />
    /// </summary>
    public class BoxPlotDataLabelProvider : BarDataLabelProvider
    {
        /// <summary>
        /// Holds the pixel extents of each labelled box, keyed by data index rather than loop
        /// position. An entry exists only for points that produced a label.
        /// </summary>
        private readonly Dictionary<int, BoxExtents> _cache = new Dictionary<int, BoxExtents>();

        private struct BoxExtents
        {
            public double MaxCoordinate;
            public double MinCoordinate;
        }

        /// <inheritdoc />
        public override IReadOnlyList<DataLabel> GenerateDataLabels(IRenderPassData renderPassData)
        {
            // Both caches are cleared first, so nothing from a previous pass survives, even when
            // the method returns early.
            LabelsCache.Clear();
            _cache.Clear();
            var pointSeries = renderPassData.PointSeries as BoxPointSeries;
            if (pointSeries == null)
            {
                return base.GenerateDataLabels(renderPassData);
            }

            int pointCount = pointSeries.Count;
            // No points, or more than PointCountThreshold, yields an empty list.
            if (pointCount <= 0 || pointCount > PointCountThreshold)
            {
                return LabelsCache;
            }

            var xCoordCalc = renderPassData.XCoordinateCalculator;

            var yCoordCalc = renderPassData.YCoordinateCalculator;

            var xValues = new XValueProvider(pointSeries, xCoordCalc is ICategoryCoordinateCalculator);

            var indexes = pointSeries.Indexes;

            var yValues = pointSeries.YValues;

            var maxValues = pointSeries.MaxValues;

            var minValues = pointSeries.MinValues;

            var isVerticalChart = renderPassData.IsVerticalChart;

            // Density is judged once, from the first and last X values and the point count, and
            // applies to every label in this pass.
            var tooDense = IsTooDenseForLabels(xCoordCalc, xValues[0], xValues[pointCount - 1], pointCount);

            for (int i = 0; i < pointCount; i++)
            {
                var xValue = xValues[i];
                // index is the original data index and the key for skipping, text, colour and both
                // caches. i only addresses this pass's arrays.
                var index = indexes[i];

                if (ShouldSkipIndex(index))
                {
                    continue;
                }

                var yValue = yValues[i];
                var labelText = GetLabelText(index, yValue);

                // Points with null or empty text get neither a label nor a cached extent.
                if (string.IsNullOrEmpty(labelText))
                {
                    continue;
                }

                var valueTransformed = xCoordCalc.GetCoordinate(xValue);

                var maxCoordinate = yCoordCalc.GetCoordinate(maxValues[i]);
                var medianCoordinate = yCoordCalc.GetCoordinate(yValue);
                var minCoordinate = yCoordCalc.GetCoordinate(minValues[i]);

                // Max and min are stored as pixel coordinates, so GetLabelPosition can move the
                // anchor without the coordinate calculators.
                _cache[index] = new BoxExtents { MaxCoordinate = maxCoordinate, MinCoordinate = minCoordinate };

                // The label anchors at the median. In a vertical chart the value axis is X, so the
                // coordinate pair is swapped.
                var position = isVerticalChart ? new Point(medianCoordinate, valueTransformed) : new Point(valueTransformed, medianCoordinate);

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
            // A point without cached extents keeps the given anchor and uses a Bottom text anchor.
            if (!_cache.TryGetValue(index, out BoxExtents item))
            {
                return ApplyTextPosition(anchorPoint, textSize, VerticalAnchorPoint.Bottom);
            }

            var isVerticalChart = renderPassData.IsVerticalChart;

            // Top uses the smaller of the two pixel coordinates and Bottom the larger, so the
            // result does not depend on whether max or min lies higher on screen. With max at 80
            // and min at 240, Top anchors at 80 and Bottom at 240. Any other setting keeps the
            // median anchor.
            var center = BarAnchorPoint == SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders.BarAnchorPoint.Top
                ? isVerticalChart ? new Point(Math.Min(item.MaxCoordinate, item.MinCoordinate), anchorPoint.Y) : new Point(anchorPoint.X, Math.Min(item.MaxCoordinate, item.MinCoordinate))
                : BarAnchorPoint == SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders.BarAnchorPoint.Bottom
                    ? isVerticalChart ? new Point(Math.Max(item.MaxCoordinate, item.MinCoordinate), anchorPoint.Y) : new Point(anchorPoint.X, Math.Max(item.MaxCoordinate, item.MinCoordinate))
                    : anchorPoint;

            // if specific position is set
            if (LabelVerticalAnchorPoint != VerticalAnchorPoint.Auto)
            {
                return ApplyTextPosition(center, textSize, LabelVerticalAnchorPoint);
            }

            // try find out anchor point location automatically:

            switch (BarAnchorPoint)
            {
                // Top in a vertical chart puts the text's right edge at the anchor, vertically
                // centred and shifted by the padding differences. In a horizontal chart it uses a
                // Bottom text anchor.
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

                // Bottom mirrors Top: in a vertical chart the text's left edge sits at the anchor,
                // and otherwise a Top text anchor is used.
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

                // Auto and Center keep the median anchor with a Bottom text anchor.
                default:
                    return ApplyTextPosition(center, textSize, VerticalAnchorPoint.Bottom);
            }
        }

        /// <summary>
        /// The extents are discarded whenever the base caches are cleared, so stale coordinates are
        /// never reused.
        /// </summary>
        internal override void ClearCaches(bool force)
        {
            base.ClearCaches(force);
            _cache.Clear();
        }
    }
}
