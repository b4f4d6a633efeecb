using System.Collections.Generic;

using SciChart.Core.Extensions;
using SciChart.Data.Extensions;

namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// A top-level factory class to create an instance of <see cref="IPointResampler"/> based on TYPE combination
    /// </summary>
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        #region Private classes

        private partial class SByteDoubleResampler : PointResamplerBase<sbyte, double>
        {
            #region Implementation

            /// <summary>
            /// Keeps the point with the largest Y-value of each bucket
            /// </summary>
            private void ResampleMaxToDouble(IList<sbyte> xValues, IList<double> yValues, SciChart.Data.Model.IndexRange pointRange, int viewportWidth, bool isCategoryData, SciChart.Data.Model.IPointSeries pointSeries)
            {
                // pointRange is inclusive at both ends, so a range of 0..9999 gives a length of
                // 10000.
                var minBound = pointRange.Min;
                var maxBound = pointRange.Max;
                var length = maxBound - minBound + 1;

                // Each bucket covers length / (2 * viewportWidth) points
                var pixelRange = 2 * viewportWidth;
                // This is integer division, so it rounds down. For example, 10000 points on a 500
                // pixel viewport give a pixelRange of 1000 and 10 points per bucket.
                var yPercentile = length / pixelRange;

                // This is one output point per full bucket. In the example above, 10000 / 10
                // reserves 1000 points.
                var exactLength = length / yPercentile;
                pointSeries.Capacity = exactLength;

                // Create a temporary variable to hold the max value of the bucket
                var max = double.MinValue;

                // Array access is faster than IList access
                var maxIndex = -1;
                var yValuesUnchecked = yValues.ToUncheckedList();

                // Create iteration variables we can re-use
                int i, index;

                // Run over the yValues
                for (i = minBound, index = 0; i <= maxBound; i++)
                {
                    double current = yValuesUnchecked[i];
                    // Written as !(max > current) so that an equal value moves maxIndex to the
                    // later point. A NaN also replaces the running max, because every comparison
                    // with NaN is false.
                    if (!(max > current))
                    {
                        maxIndex = i;
                        max = current;
                    }

                    // A point is emitted only when a bucket fills up. A trailing group smaller
                    // than yPercentile emits nothing.
                    if (++index < yPercentile)
                        continue;

                    // Add the max point of the bucket to the series
                    PointSeriesExtensions.AddPoint(pointSeries, maxIndex, isCategoryData ? i : ConvertXValue(xValues[i]), max);
                    // The running max is reset so each bucket is judged on its own points only.
                    max = double.MinValue;
                    index = 0;
                } // end for
            } // end ResampleMaxToDouble

            /// <summary>
            /// Keeps the point with the smallest Y-value of each bucket
            /// </summary>
            private void ResampleMinToDouble(IList<sbyte> xValues, IList<double> yValues, SciChart.Data.Model.IndexRange pointRange, int viewportWidth, bool isCategoryData, SciChart.Data.Model.IPointSeries pointSeries)
            {
                var minBound = pointRange.Min;
                var maxBound = pointRange.Max;
                var length = maxBound - minBound + 1;

                // Each bucket covers length / (2 * viewportWidth) points
                var pixelRange = 2 * viewportWidth;
                var yPercentile = length / pixelRange;

                var exactLength = length / yPercentile;
                pointSeries.Capacity = exactLength;

                // Create a temporary variable to hold the min value of the bucket
                var min = double.MaxValue;

                // Array access is faster than IList access
                var minIndex = -1;
                var yValuesUnchecked = yValues.ToUncheckedList();

                // Create iteration variables we can re-use
                int i, index;

                // Run over the yValues
                for (i = minBound, index = 0; i <= maxBound; i++)
                {
                    double current = yValuesUnchecked[i];
                    // Written as !(min < current) so that ties move minIndex to the later point
                    // and a NaN replaces the running min.
                    if (!(min < current))
                    {
                        min = current;
                        minIndex = i;
                    }

                    if (++index < yPercentile)
                        continue;

                    // Add the min point of the bucket to the series
                    PointSeriesExtensions.AddPoint(pointSeries, minIndex, isCategoryData ? i : ConvertXValue(xValues[i]), min);
                    min = double.MaxValue;
                    index = 0;
                } // end for
            } // end ResampleMinToDouble

            /// <summary>
            /// Takes the min and max values of each bucket and adds the point halfway between them
            /// </summary>
            private void ResampleMidToDouble(IList<sbyte> xValues, IList<double> yValues, SciChart.Data.Model.IndexRange pointRange, int viewportWidth, bool isCategoryData, SciChart.Data.Model.IPointSeries pointSeries)
            {
                var minBound = pointRange.Min;
                var maxBound = pointRange.Max;
                var length = maxBound - minBound + 1;

                // Each bucket covers length / (2 * viewportWidth) points
                var pixelRange = 2 * viewportWidth;
                var yPercentile = length / pixelRange;

                var exactLength = length / yPercentile;
                pointSeries.Capacity = exactLength;

                // Create some temporary variables to hold max / min values of the bucket
                double min = double.MaxValue;
                var max = double.MinValue;

                // Array access is faster than IList access
                var yValuesUnchecked = yValues.ToUncheckedList();

                // Create iteration variables we can re-use
                int i, index;

                // Run over the yValues
                for (i = minBound, index = 0; i <= maxBound; i++)
                {
                    double next = yValuesUnchecked[i];
                    // The min and max of each bucket are tracked together so their midpoint can be
                    // added once the bucket is full.
                    min = min < next ? min : next;
                    max = max > next ? max : next;

                    if (++index < yPercentile)
                        continue;

                    // Add the midpoint of the bucket to the series
                    PointSeriesExtensions.AddPoint(pointSeries, i, isCategoryData ? i : ConvertXValue(xValues[i]), 0.5*(max + min));
                    min = double.MaxValue;
                    max = double.MinValue;
                    index = 0;
                } // end for
            } // end ResampleMidToDouble

            private SciChart.Data.Model.IPointSeries ResampleSeriesToDouble(IList<sbyte> xValues, IList<double> yValues, SciChart.Data.Model.IndexRange pointRange, int viewportWidth, bool isCategoryData, SciChart.Data.Model.IRange visibleRange, SciChart.Data.Model.IPointSeries pointSeries)
            {
                double xStart, xEnd;
                GetRangeBounds(xValues, pointRange, visibleRange, out xStart, out xEnd);

                var maxBound = pointRange.Max;
                var minBound = pointRange.Min;

                // Two points per pixel plus one. For example, a 500 pixel viewport reserves 1001
                // points.
                var capacity = viewportWidth * 2 + 1;
                pointSeries.Capacity = capacity;

                // The X bounds from GetRangeBounds limit how far the uneven-spacing scan runs.
                MinMaxUnevenSpacing(xValues, yValues, pointSeries, minBound, maxBound, xStart, xEnd, viewportWidth, isCategoryData);

                return pointSeries;
            }

            private void GetRangeBounds(IList<sbyte> xValues, SciChart.Data.Model.IndexRange pointRange, SciChart.Data.Model.IRange visibleRange, out double xStart, out double xEnd)
            {
                // The defaults are the X values at both ends of pointRange, converted to double.
                xStart = ConvertXValue(xValues[pointRange.Min]);
                xEnd = ConvertXValue(xValues[pointRange.Max]);

                // An index range holds no X-values, so the data bounds are kept
                if (visibleRange == null || visibleRange is SciChart.Data.Model.IndexRange)
                    return;

                // Only a non-index visible range overrides the data bounds.
                xStart = IComparableExtensions.ToDouble(visibleRange.Min);
                xEnd = IComparableExtensions.ToDouble(visibleRange.Max);
            }

            /// <summary>
            /// pX and pY must point at the element for loopIndex. The first pair is read before the
            /// loop, so at least one element must be readable. The scan stops when X passes xLimit,
            /// when Y switches between NaN and valid, or after maxPoints points.
            /// </summary>
            private static unsafe bool ScanExtremes(sbyte* pX, double* pY, int loopIndex, int maxPoints, double xLimit, out double yMin, out double yMax, out int minIndex, out int maxIndex, out int nPoints)
            {
                nPoints = 0;
                // If the first X already exceeds xLimit, nPoints stays 0 and both indices stay at
                // loopIndex.
                maxIndex = minIndex = loopIndex;

                double xVal = ConvertXValue(*pX);
                double yVal = ConvertYValue(*pY);
                yMax = yMin = yVal;

                // isNanRun stays false when nothing is scanned, so an empty run reports true.
                bool isNanRun = false;
                bool canContinue = true;

                while (xVal <= xLimit && canContinue)
                {
                    bool isNan = double.IsNaN(yVal);

                    // The run ends where the values switch between NaN and valid
                    if (nPoints == 0)
                        isNanRun = isNan;
                    else if (isNanRun != isNan)
                        break;

                    // The <= and >= comparisons let a later equal value take over minIndex and
                    // maxIndex.
                    if (yVal <= yMin)
                    {
                        minIndex = loopIndex;
                        yMin = yVal;
                    }
                    if (yVal >= yMax)
                    {
                        maxIndex = loopIndex;
                        yMax = yVal;
                    }

                    ++loopIndex;
                    ++nPoints;

                    // The pointers advance only when another point is allowed, so no more than
                    // maxPoints elements are read.
                    canContinue = nPoints < maxPoints;
                    if (canContinue)
                    {
                        xVal = ConvertXValue(*(++pX));
                        yVal = ConvertYValue(*(++pY));
                    }
                }

                // True means the run held valid Y values, and false means it was all NaN.
                return !isNanRun;
            }
            #endregion

            private static double ConvertXValue(sbyte inValue)
            {
                 // Every sbyte from -128 to 127 converts to double exactly.
                 return (double) inValue;
            }

            private static double ConvertYValue(double inValue)
            {
                return (double) inValue;
            }
        }

        private partial class SByteFloatResampler : PointResamplerBase<sbyte, float>
        {
            public sealed override void Execute(IList<sbyte> xValues, IList<float> yValues,
                ResamplingParams resamplingParams, ResamplingMode resamplingMode,
                SciChart.Data.Model.IPointSeries pointSeries)
            {
                // Unpack ResamplingParams
                var pointRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;

                // The series is emptied first, so every path below fills it from scratch. A mode
                // not handled by the switch leaves it empty.
                pointSeries.Clear(false);

                // If no resampling is required, copy the points as they are and return
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    CopyAllPoints(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto downsampling case
                if (resamplingMode == ResamplingMode.Auto)
                {
                    // Category data is always bucketed by MinMax. Non-category data depends on its
                    // ordering and spacing.
                    if (resamplingParams.IsCategoryData == false)
                    {
                        if (resamplingParams.IsSortedData)
                        {
                            // Evenly spaced data can use fixed buckets. Uneven spacing needs the
                            // X-aware path.
                            resamplingMode = resamplingParams.IsEvenlySpacedData ? ResamplingMode.MinMax : ResamplingMode.MinMaxWithUnevenSpacing;
                        }
                        else
                        {
                            // Unsorted X values are not bucketed and are copied unchanged instead.
                            resamplingMode = ResamplingMode.None;
                        }
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                }

                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        // The last argument chooses between keeping both extremes and keeping one,
                        // matching MinMax and MinOrMax.
                        ResampleMinAndMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        // Only this path uses VisibleRange.
                        Resample(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMaxToFloat(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        ResampleMinAndMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMinToFloat(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMidToFloat(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        // The None path passes false for category data, so each point keeps its
                        // own X value.
                        CopyAllPoints(xValues, yValues, pointRange, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Keeps the point with the largest Y-value of each bucket
            /// </summary>
            private void ResampleMaxToFloat(IList<sbyte> xValues, IList<float> yValues, SciChart.Data.Model.IndexRange pointRange, int viewportWidth, bool isCategoryData, SciChart.Data.Model.IPointSeries pointSeries)
            {
                var minBound = pointRange.Min;
                var maxBound = pointRange.Max;
                var length = maxBound - minBound + 1;

                // Each bucket covers length / (2 * viewportWidth) points
                var pixelRange = 2 * viewportWidth;
                // Same bucket size rule as the double version. For example, 10000 points on 500
                // pixels gives 10 points per bucket.
                var yPercentile = length / pixelRange;

                var exactLength = length / yPercentile;
                pointSeries.Capacity = exactLength;

                // Create a temporary variable to hold the max value of the bucket
                var max = double.MinValue;

                // Array access is faster than IList access
                var maxIndex = -1;
                var yValuesUnchecked = yValues.ToUncheckedList();

                // Create iteration variables we can re-use
                int i, index;

                // Run over the yValues
                for (i = minBound, index = 0; i <= maxBound; i++)
                {
                    double current = yValuesUnchecked[i];
                    // The float Y value is widened to double. Ties and NaN replace the running
                    // max, as in the double version.
                    if (!(max > current))
                    {
                        maxIndex = i;
                        max = current;
                    }

                    // A trailing group shorter than yPercentile emits no point.
                    if (++index < yPercentile)
                        continue;

                    // Add the max point of the bucket to the series
                    PointSeriesExtensions.AddPoint(pointSeries, maxIndex, isCategoryData ? i : SByteToDouble(xValues[i]), max);
                    max = double.MinValue;
                    index = 0;
                } // end for
            } // end ResampleMaxToFloat

            /// <summary>
            /// Keeps the point with the smallest Y-value of each bucket
            /// </summary>
            private void ResampleMinToFloat(IList<sbyte> xValues, IList<float> yValues, SciChart.Data.Model.IndexRange pointRange, int viewportWidth, bool isCategoryData, SciChart.Data.Model.IPointSeries pointSeries)
            {
                var minBound = pointRange.Min;
                var maxBound = pointRange.Max;
                var length = maxBound - minBound + 1;

                // Each bucket covers length / (2 * viewportWidth) points
                var pixelRange = 2 * viewportWidth;
                var yPercentile = length / pixelRange;

                var exactLength = length / yPercentile;
                pointSeries.Capacity = exactLength;

                // Create a temporary variable to hold the min value of the bucket
                var min = double.MaxValue;

                // Array access is faster than IList access
                var minIndex = -1;
                var yValuesUnchecked = yValues.ToUncheckedList();

                // Create iteration variables we can re-use
                int i, index;

                // Run over the yValues
                for (i = minBound, index = 0; i <= maxBound; i++)
                {
                    double current = yValuesUnchecked[i];
                    // Ties and NaN replace the running min.
                    if (!(min < current))
                    {
                        min = current;
                        minIndex = i;
                    }

                    if (++index < yPercentile)
                        continue;

                    // Add the min point of the bucket to the series
                    PointSeriesExtensions.AddPoint(pointSeries, minIndex, isCategoryData ? i : SByteToDouble(xValues[i]), min);
                    min = double.MaxValue;
                    index = 0;
                } // end for
            } // end ResampleMinToFloat

            /// <summary>
            /// Takes the min and max values of each bucket and adds the point halfway between them
            /// </summary>
            private void ResampleMidToFloat(IList<sbyte> xValues, IList<float> yValues, SciChart.Data.Model.IndexRange pointRange, int viewportWidth, bool isCategoryData, SciChart.Data.Model.IPointSeries pointSeries)
            {
                var minBound = pointRange.Min;
                var maxBound = pointRange.Max;
                var length = maxBound - minBound + 1;

                // Each bucket covers length / (2 * viewportWidth) points
                var pixelRange = 2 * viewportWidth;
                var yPercentile = length / pixelRange;

                var exactLength = length / yPercentile;
                pointSeries.Capacity = exactLength;

                // Create some temporary variables to hold max / min values of the bucket
                double min = double.MaxValue;
                var max = double.MinValue;

                // Array access is faster than IList access
                var yValuesUnchecked = yValues.ToUncheckedList();

                // Create iteration variables we can re-use
                int i, index;

                // Run over the yValues
                for (i = minBound, index = 0; i <= maxBound; i++)
                {
                    double next = yValuesUnchecked[i];
                    min = min < next ? min : next;
                    max = max > next ? max : next;

                    if (++index < yPercentile)
                        continue;

                    // Add the midpoint of the bucket to the series
                    PointSeriesExtensions.AddPoint(pointSeries, i, isCategoryData ? i : SByteToDouble(xValues[i]), 0.5*(max + min));
                    min = double.MaxValue;
                    max = double.MinValue;
                    index = 0;
                } // end for
            } // end ResampleMidToFloat
        }
        #endregion
    }
}
