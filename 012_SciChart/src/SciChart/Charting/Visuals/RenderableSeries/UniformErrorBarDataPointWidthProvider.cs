using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Calculate the pixel width for a single data-point using Min, Max range divided by the number of indicies
    /// </summary>
    public class UniformErrorBarDataPointWidthProvider : UniformDataPointWidthProvider
    {
        /// <summary>
        /// Returns the width in relative units as a 0->1 double for the supplied index range. Call ToPixelWidth to convert this value to pixels
        /// </summary>
        /// <param name="pointRange">An IndexRange of values to perform the calculation over</param>
        /// <returns>The width in relative units</returns>
        public override double GetRelativeDataPointWidth(IndexRange pointRange)
        {
            // Only a FastErrorBarsRenderableSeries supplies a direction; for any other series
            // errorDirection stays null, which is not YAxis, so the Y-based width still applies.
            var fastErrorBarsRenderableSeries = RenderableSeries as FastErrorBarsRenderableSeries;
            var errorDirection = fastErrorBarsRenderableSeries?.ErrorDirection;

            // special case for error bars. Since there is width have to account for YRange of data and number of
            // points
            var series = RenderableSeries.DataSeries as IHlcDataSeries;
            // With one point or fewer there is no spread to divide, so the base uniform width is
            // used.
            if (series != null && errorDirection != ErrorDirection.YAxis && series.Count > 1)
            {
                // virtual x is used to gapless the chart so don't want to calculate using those values so instead get the y values
                double maxY = ((IComparable)series.YValues[pointRange.Max]).ToDouble();
                double minY = ((IComparable)series.YValues[pointRange.Min]).ToDouble();
                // Unsorted data can hold its extremes anywhere, so the whole series' Y range and
                // index range are used instead of the endpoints of the visible range.
                if (!series.IsSorted)
                {
                    var range = series.YRange.AsDoubleRange();
                    maxY = range.Max;
                    minY = range.Min;

                    // to ensure equal space just recalc point range as whole thing
                    pointRange = new IndexRange(0, series.Count - 1);
                }

                // Diff is floored at 2 so that a zero or one point span cannot divide by zero or
                // return the full spread; e.g. Y 10..30 over Diff 0 gives 20 / 2 = 10.
                var indexRange = Math.Max(pointRange.Diff, 2);
                return Math.Abs(maxY - minY) / indexRange;
            }

            return base.GetRelativeDataPointWidth(pointRange);
        }
    }
}
