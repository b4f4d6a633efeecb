/*
 * Builds the data labels for a stacked mountain series and a key for how many labels the series'
 * group can show. GenerateDataLabels refills the inherited LabelsCache and YValuesCache from the
 * render pass's point series, placing each label at the accumulated Y value the series' Wrapper
 * reports rather than at the point's own Y. Each position is turned into pixels and then back into
 * a data point through the pass's transformation strategy. GetLabelCapacity reads the visibility
 * of every series in the same stacked group.
 */
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;
using SciChart.Charting.Numerics.CoordinateCalculators;
using System.Windows;

namespace SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders
{
    public class StackedMountainDataLabelProvider : PointDataLabelProvider
    {
        public override IReadOnlyList<DataLabel> GenerateDataLabels(IRenderPassData renderPassData)
        {
            // Both caches are cleared first, so each exit below returns an empty list or only this
            // pass's labels. The list returned is the shared cache itself, which the next call
            // clears again.
            LabelsCache.Clear();
            YValuesCache.Clear();

            StackedMountainRenderableSeries stackedMountainRs = RenderableSeries as StackedMountainRenderableSeries;

            if (stackedMountainRs == null)
            {
                // A series that is not a StackedMountainRenderableSeries falls back to ordinary
                // point labelling.
                return base.GenerateDataLabels(renderPassData);
            }

            var wrapper = stackedMountainRs.Wrapper;
            if (wrapper == null)
            {
                return LabelsCache;
            }

            IPointSeries pointSeries = renderPassData.PointSeries;
            if (pointSeries == null)
            {
                return LabelsCache;
            }

            // Check criteria and exit with no labels if count exceeding
            int count = pointSeries.Count;
            // Rejecting zero points also keeps coordLookup[count - 1] below in range.
            if (count <= 0 || count > PointCountThreshold)
            {
                return LabelsCache;
            }

            var xCalc = renderPassData.XCoordinateCalculator;
            var yCalc = renderPassData.YCoordinateCalculator;
            var coordLookup = new XValueProvider(pointSeries, xCalc is ICategoryCoordinateCalculator);
            var isVerticalChart = renderPassData.IsVerticalChart;

            var indexes = pointSeries.Indexes;
            var yValues = pointSeries.YValues;

            // This is judged from the first and last X values. When it is true, the loop stops
            // after the first label it adds, so at most one label is returned.
            var isTooDense = IsTooDenseForLabels(xCalc, coordLookup[0], coordLookup[count - 1], count);

            // Generate labels
            for (int i = 0; i < count; i++)
            {
                var pointIndex = indexes[i];
                if (ShouldSkipIndex(pointIndex))
                {
                    continue;
                }

                var xValue = coordLookup[i];
                var yValue = yValues[i];
                var labelText = GetLabelText(pointIndex, yValue);

                if (string.IsNullOrEmpty(labelText))
                {
                    continue;
                }
                    
                // Points for which the Wrapper yields no accumulated value get no label, and Item1
                // is the Y the label is placed at.
                var accumulatedYValue = wrapper.AccumulateYValueAtX(stackedMountainRs, i, true);
                if (accumulatedYValue == null)
                {
                    continue;
                }

                // Despite the names, xCoord is the Y-axis pixel of the accumulated value and
                // yCoord is the X-axis pixel. The Point built below orders them as (X pixel, Y
                // pixel) on non-vertical charts and reverses them on vertical ones.
                double xCoord = yCalc.GetCoordinate(accumulatedYValue.Item1);
                double yCoord = xCalc.GetCoordinate(xValue);
                    
                // The raw Y value, not the accumulated one, is cached under the point's data
                // index.
                YValuesCache[pointIndex] = yValue;
                var unitCoords = isVerticalChart ? new Point(xCoord, yCoord) : new Point(yCoord, xCoord);
                var dataPoint = renderPassData.TransformationStrategy.ReverseTransform(unitCoords);

                LabelsCache.Add(new DataLabel
                {
                    Key = pointIndex,
                    Text = labelText,
                    AnchorPoint = dataPoint,
                    Color = GetLabelColor(pointIndex, yValue),
                    IsVisible = true,
                });
                
                if (isTooDense)
                {
                    // Break out once we detect that the viewport is too dense for labels, as determined above in IsTooDenseForLabels
                    break;
                }
            }

            return LabelsCache;    
        }
        
        /// <summary>
        /// Returns a hashcode representing the visibility state of all TSeries in the series group
        /// </summary>
        /// <param name="renderPassData"></param>
        /// <returns></returns>
        internal override int GetLabelCapacity(IRenderPassData renderPassData)
        {
            StackedMountainRenderableSeries stackedMountainRs = RenderableSeries as StackedMountainRenderableSeries;

            if (stackedMountainRs == null)
            {
                return 0;
            }
            
            var wrapper = stackedMountainRs.Wrapper;
            if (wrapper == null)
            {
                return 0;
            }

            IList<IStackedMountainRenderableSeries> allStackedSeriesInGroup = wrapper.GetStackedSeriesFromSameGroup(stackedMountainRs.StackedGroupId);
            if (allStackedSeriesInGroup == null)
            {
                return 0;
            }

            // This folds each series' visibility into a 17/31 hash in group order. For example,
            // visible then hidden gives 17*31+1=528, then 528*31+0=16368. An empty group gives 17.
            int result = 17;
            for (int i = 0; i < allStackedSeriesInGroup.Count; i++)
            {
                result = result * 31 + (allStackedSeriesInGroup[i].IsVisible ? 1 : 0);
            }
            return result;
        }
    }
}
