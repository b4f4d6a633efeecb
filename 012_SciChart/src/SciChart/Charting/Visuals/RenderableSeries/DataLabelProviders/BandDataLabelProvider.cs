/*
 * Builds the data labels for a band series, which carries two Y values per X, and places them on
 * the chart. It either defers to the point-label base class or walks the XYY point series itself,
 * adding one label for Y1 and, when the source is Both, one for Y. Each label's anchor is mapped
 * from data values to screen coordinates and then run back through the render pass's
 * transformation strategy.
 */
using System.Collections.Generic;
using System.Windows;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.StrategyManager;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders;
using SciChart.Core.Framework;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders
{
    public class BandDataLabelProvider : PointDataLabelProvider
    {
        /// <summary>
        /// Both by default, so unless changed each point yields a Y label and a Y1 label.
        /// </summary>
        private BandLabelSource labelSource = BandLabelSource.Both;

        public BandLabelSource LabelSource
        {
            get { return labelSource; }
            // The setter goes through SetLabelProperty rather than assigning directly.
            set { SetLabelProperty(ref labelSource, value); }
        }

        public override IReadOnlyList<DataLabel> GenerateDataLabels(IRenderPassData renderPassData)
        {
            // Y alone is handled by the base provider.
            if (labelSource == BandLabelSource.Y)
            {
                return base.GenerateDataLabels(renderPassData);
            }
            // The caches are cleared only on this path; the base-class returns above handle their
            // own.
            LabelsCache.Clear();
            YValuesCache.Clear();

            // Any point series that is not XYY falls back to base labelling, which ignores Y1.
            var dataSeries = renderPassData.PointSeries as XyyPoint2DSeries;
            if (dataSeries == null)
            {
                return base.GenerateDataLabels(renderPassData);
            }

            int pointCount = dataSeries.Count;
            // No points, or more than PointCountThreshold, yields the emptied cache, so no labels
            // are drawn. This check also keeps the first and last lookups below and the do-while
            // in range.
            if (pointCount <= 0 || pointCount > PointCountThreshold)
            {
                return LabelsCache;
            }

            ICoordinateCalculator<double> xCoordinateCalculator = renderPassData.XCoordinateCalculator;

            var yValues = dataSeries.YValues;
            var y1Values = dataSeries.Y1Values;

            var indexes = dataSeries.Indexes;
            // Category axes take X by index instead of by data value, hence the calculator type
            // check.
            var xValueProvider = new XValueProvider(dataSeries, xCoordinateCalculator is ICategoryCoordinateCalculator);
            int index = 0;
            // Judged only from the first and last X values and the count, so the whole pass is
            // affected at once.
            bool isTooDenseForLabels = IsTooDenseForLabels(xCoordinateCalculator, xValueProvider[0], xValueProvider[pointCount - 1], pointCount);
            bool includeYValues = LabelSource == BandLabelSource.Both;
            do
            {
                // Indexes maps the rendered point back to its data-series index; that index drives
                // skipping, text, colour and the label key.
                int key = indexes[index];
                if (!ShouldSkipIndex(key))
                {
                    double xValue = xValueProvider[index];
                    double coordinate = xCoordinateCalculator.GetCoordinate(xValue);
                    if (includeYValues)
                    {
                        AddOrUpdateLabel(key, key, coordinate, yValues[index], renderPassData.YCoordinateCalculator, renderPassData.IsVerticalChart, renderPassData.TransformationStrategy);
                    }

                    // Y1 labels use the bitwise complement as key, so both labels of one point
                    // stay distinct: key 5 gives Y key 5 and Y1 key -6.
                    AddOrUpdateLabel(key, ~key, coordinate, y1Values[index], renderPassData.YCoordinateCalculator, renderPassData.IsVerticalChart, renderPassData.TransformationStrategy);
                    // When too dense, only the first non-skipped point gets labels.
                    if (isTooDenseForLabels)
                    {
                        break;
                    }
                }
            } while (++index < pointCount);

            return LabelsCache;
        }

        private void AddOrUpdateLabel(
            int key,
            int hashCode,
            double xCoord,
            double value,
            ICoordinateCalculator<double> yCoordCalc,
            bool isVerticalChart,
            ITransformationStrategy transformationStrategy)
        {
            // A null or empty text means no label is added for this value.
            var text = GetLabelText(key, value);
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            var yCoordinate = yCoordCalc.GetCoordinate(value);
            // Vertical charts swap axes, so the Y coordinate becomes the screen X.
            var anchorPoint = isVerticalChart ? new Point(yCoordinate, xCoord) : new Point(xCoord, yCoordinate);
            anchorPoint = transformationStrategy.ReverseTransform(anchorPoint);
            LabelsCache.Add(new DataLabel {
                Key = hashCode,
                Text = text,
                AnchorPoint = anchorPoint,
                Color = GetLabelColor(key, value),
                IsVisible = true
            });
        }

        /// <summary>
        /// Returns position for specified text label. Text label is placed above point by default.
        /// </summary>
        public override Point GetLabelPosition(int index, Point anchorPoint, Size textSize, IRenderPassData renderPassData)
        {
            if (LabelVerticalAnchorPoint != VerticalAnchorPoint.Auto)
            {
                return base.GetLabelPosition(index, anchorPoint, textSize, renderPassData);
            }

             return ApplyTextPosition(anchorPoint, textSize, VerticalAnchorPoint.Bottom);
        }
    }
}
