/*
 * Downsamples series with integer X values and ushort or byte Y values into an output point series
 * before drawing. Execute (byte Y) clears the output and decides whether to resample at all. It
 * then turns Auto into a concrete mode from the category, sorted and evenly-spaced flags, and
 * dispatches to one method per mode. The batch methods split the index range into batches of total
 * / (2 × segments) points and emit one point per full batch: the maximum, the minimum, or the
 * midpoint of both. The ushort class also has range helpers that take X bounds from the viewport
 * and scan runs of points up to an X limit.
 */
using System;
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// Obsolete API to return X/Y value resampling logic from the <see cref="ResamplingMode"/> for SciChart.
    /// </summary>
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class Int32UInt16Resampler : PointResamplerBase<int, ushort>
        {
            /// <summary>
            /// For each full batch of consecutive points, emits the largest Y, the index where it
            /// occurred, and the X of the batch's last point. Ties go to the later index because
            /// the test is &lt;=. Example: Min 0, Max 999 and segmentsCount 100 give 1000 points,
            /// 200 batches of 5 and a capacity of 200.
            /// </summary>
            private void ResampleMaxOfUShort(IList<int> xValues, IList<ushort> yValues, IndexRange pointRange, int segmentsCount, bool isCategoryData, IPointSeries pointSeries)
            {
                int pointsInBatch;
                {
                    // The range is inclusive at both ends, so Min 10 and Max 19 count 10 points.
                    var totalPointCount = pointRange.Max - pointRange.Min + 1;
                    var batchCount = 2 * segmentsCount;
                    // Integer division: with fewer than 2 × segmentsCount points this is 0, and
                    // the capacity division below then throws DivideByZeroException, so callers
                    // must supply at least that many points.
                    pointsInBatch = (totalPointCount / batchCount);
                    // Equals the number of full batches, e.g. 1003 points in batches of 5 gives
                    // 200.
                    var capacity = (totalPointCount / pointsInBatch);

                    pointSeries.Capacity = capacity;
                }
                // Used as an inclusive loop bound; with 1003 points in batches of 5, the last 3
                // points never reach the emit step and add nothing.
                var pointCount = pointRange.Max;
                var yData = yValues.ToUncheckedList();
                int maxValueIndex = -1;
                // Starts below every ushort value, so the first point of each batch always becomes
                // the batch maximum and refreshes maxValueIndex, which is never reset between
                // batches.
                double currentMax = double.MinValue;
                double currentYValue;
                int j = 0;
                for (int i = pointRange.Min; i <= pointCount; i++)
                {
                    currentYValue = yData[i];
                    if (currentMax <= currentYValue)
                    {
                        maxValueIndex = i;
                        currentMax = currentYValue;
                    }
                    // j counts points in the current batch; only the pointsInBatch-th point falls
                    // through to emit, and the others keep accumulating.
                    if (++j < pointsInBatch)
                    {
                        continue;
                    }
                    // Category data uses the index itself as X; otherwise X is read at the batch's
                    // last index, not at the index of the maximum.
                    double x = isCategoryData ? i : ConvertIntToDouble(xValues[i]);

                    PointSeriesExtensions.AddPoint(pointSeries, maxValueIndex, x, currentMax);
                    currentMax = double.MinValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Mirror of the maximum pass: &gt;= sends ties to the later index, and the running
            /// minimum restarts above every ushort value after each emitted batch.
            /// </summary>
            private void ResampleMinOfUShort(IList<int> xValues, IList<ushort> yValues, IndexRange pointRange, int segmentsCount, bool isCategoryData, IPointSeries pointSeries)
            {
                int pointsInBatch;
                {
                    var totalPointCount = pointRange.Max - pointRange.Min + 1;
                    var batchCount = 2 * segmentsCount;
                    pointsInBatch = (totalPointCount / batchCount);
                    var capacity = (totalPointCount / pointsInBatch);

                    pointSeries.Capacity = capacity;
                }
                var pointCount = pointRange.Max;
                var yData = yValues.ToUncheckedList();
                int minValueIndex = -1;
                double currentMin = double.MaxValue;
                double currentYValue;
                int j = 0;
                for (int i = pointRange.Min; i <= pointCount; i++)
                {
                    currentYValue = yData[i];
                    if (currentMin >= currentYValue)
                    {
                        minValueIndex = i;
                        currentMin = currentYValue;
                    }
                    if (++j < pointsInBatch)
                    {
                        continue;
                    }
                    double x = isCategoryData ? i : ConvertIntToDouble(xValues[i]);

                    PointSeriesExtensions.AddPoint(pointSeries, minValueIndex, x, currentMin);
                    currentMin = double.MaxValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Emits the midpoint of each full batch's minimum and maximum, tagged with the index
            /// and X of the batch's last point. Example: a batch of 2, 8, 5 yields 0.5 × (8 + 2) =
            /// 5 at the third point.
            /// </summary>
            private void ResampleMinMaxOfUShort(IList<int> xValues, IList<ushort> yValues, IndexRange pointRange, int segmentsCount, bool isCategoryData, IPointSeries pointSeries)
            {
                int pointsInBatch;
                {
                    var totalPointCount = pointRange.Max - pointRange.Min + 1;
                    var batchCount = 2 * segmentsCount;
                    pointsInBatch = (totalPointCount / batchCount);
                    var capacity = (totalPointCount / pointsInBatch);

                    pointSeries.Capacity = capacity;
                }
                var pointCount = pointRange.Max;
                var yData = yValues.ToUncheckedList();
                double currentMin = double.MaxValue;
                double currentMax = double.MinValue;
                double currentYValue;
                int j = 0;
                for (int i = pointRange.Min; i <= pointCount; i++)
                {
                    currentYValue = yData[i];
                    currentMin = currentMin < currentYValue ? currentMin : currentYValue;
                    currentMax = currentMax > currentYValue ? currentMax : currentYValue;
                    if (++j < pointsInBatch)
                    {
                        continue;
                    }
                    double x = isCategoryData ? i : ConvertIntToDouble(xValues[i]);

                    // Summed in double, so two ushort extremes cannot overflow; the index passed
                    // is the batch end, not an extreme's position.
                    PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5 * (currentMax + currentMin));
                    currentMin = double.MaxValue;
                    currentMax = double.MinValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Fills and returns the same series it was given. The X bounds come from
            /// GetAxisBounds, and the start index (Min) and inclusive end index (Max) are handed on
            /// to ResampleExtremeYPoints.
            /// </summary>
            private IPointSeries ResampleOverRange(IList<int> xValues, IList<ushort> yValues, IndexRange pointRange, int segmentsCount, bool isCategoryData, IRange viewportXRange, IPointSeries pointSeries)
            {
                double dataMinimum, dataMaximum;
                GetAxisBounds(xValues, pointRange, viewportXRange, out dataMinimum, out dataMaximum);

                var pointCount = pointRange.Max;
                var bufferCount = pointRange.Min;

                // Sized for two points per segment plus one, e.g. 100 segments give 201.
                pointSeries.Capacity = segmentsCount * 2 + 1;

                ResampleExtremeYPoints(xValues, yValues, pointSeries, bufferCount, pointCount, dataMinimum, dataMaximum, segmentsCount, isCategoryData);

                return pointSeries;
            }

            /// <summary>
            /// Picks the X span to resample over. With no viewport, or an IndexRange viewport, it
            /// uses the X values at the two ends of the point range. Otherwise it uses the
            /// viewport's own Min and Max. Example: xValues[Min] = 3 and xValues[Max] = 40 give
            /// 3..40, but a non-index viewport of 10..20 gives 10..20 whatever the data holds.
            /// </summary>
            private void GetAxisBounds(IList<int> xValues, IndexRange pointRange, IRange viewportRange, out double dataMinimum,
                out double dataMaximum)
            {
                double minimum = ConvertIntToDouble(xValues[pointRange.Min]);
                double maximum = ConvertIntToDouble(xValues[pointRange.Max]);
                if (null != viewportRange)
                {
                    if (viewportRange is IndexRange)
                    {
                        dataMinimum = minimum;
                        dataMaximum = maximum;
                    }
                    else
                    {
                        dataMinimum = viewportRange.Min.ToDouble();
                        dataMaximum = viewportRange.Max.ToDouble();
                    }
                }
                else
                {
                    dataMinimum = minimum;
                    dataMaximum = maximum;
                }
            }

            /// <summary>
            /// Scans forward from the elements the pointers address (index i) while X &lt;= xLimit
            /// and fewer than pointCount points are consumed. It tracks the minimum and maximum Y
            /// and their indices, with later indices winning ties. The scan stops when a Y's NaN
            /// state differs from the first point's, so each run is all NaN or all numeric. count
            /// reports the points consumed, and the return is true for a numeric run. A ushort
            /// converted to double is never NaN, so for this Y type the break never fires and the
            /// result is always true.
            /// </summary>
            private unsafe static bool ScanFiniteMinMax(int* xValueArray, ushort* yValueArray, int i, int pointCount,
                double xLimit, out double minimum, out double maximum, out int minIndex, out int maxIndex,
                out int count)
            {
                count = 0;
                minIndex = i;
                maxIndex = i;
                // Both pointers are dereferenced before any check, so one element must be readable
                // even when pointCount is 0 or the first X exceeds xLimit. In that case count
                // stays 0, both extremes equal the first Y, and both indices equal i.
                double currentXValue = ConvertIntToDouble(*xValueArray);
                double currentYValue = ConvertUShortToDouble(*yValueArray);
                minimum = currentYValue;
                maximum = currentYValue;
                bool gotLastNaN = false, gotCurrentNaN, hasMorePoints = true;
                // The non-short-circuit & evaluates both sides; neither has side effects, so the
                // result matches &&.
                while (currentXValue <= xLimit & hasMorePoints)
                {
                    gotCurrentNaN = double.IsNaN(currentYValue);

                    if (count == 0)
                    {
                        // The first point fixes the NaN state that every later point in the run
                        // must share.
                        gotLastNaN = gotCurrentNaN;
                    }
                    else if (gotLastNaN != gotCurrentNaN)
                    {
                        break;
                    }
                    if (currentYValue <= minimum)
                    {
                        minIndex = i;
                        minimum = currentYValue;
                    }
                    if (currentYValue >= maximum)
                    {
                        maxIndex = i;
                        maximum = currentYValue;
                    }
                    i++;
                    count++;
                    // Pointers advance only while another point remains, so at most pointCount
                    // elements are read; with pointCount 3 and every X in range, count ends at 3
                    // after reading elements 0 to 2.
                    hasMorePoints = count < pointCount;
                    if (hasMorePoints)
                    {
                        currentXValue = ConvertIntToDouble(*++xValueArray);
                        currentYValue = ConvertUShortToDouble(*++yValueArray);
                    }
                }
                return !gotLastNaN;
            }

            /// <summary>
            /// An implicit widening that is exact for every int, since double represents all
            /// integers up to 2^53.
            /// </summary>
            private static double ConvertIntToDouble(int x)
            {
                return x;
            }

            /// <summary>
            /// Exact for every ushort and never produces NaN.
            /// </summary>
            private static double ConvertUShortToDouble(ushort x)
            {
                return x;
            }
        }

        private partial class IntByteResampler : PointResamplerBase<int, byte>
        {
            /// <summary>
            /// Clears the output first, so every path, including modes the switch does not handle,
            /// starts from an empty series.
            /// </summary>
            public sealed override void Execute(IList<int> xValues, IList<byte> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode,
                IPointSeries pointSeries)
            {
                IndexRange pointRange = resamplingParams.PointRange;

                pointSeries.Clear(false);

                // When ShouldResample says no, the raw points in the range are copied using the
                // caller's category flag.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, resamplingParams.ViewportWidth))
                {
                    CopyPoints(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto resolves to MinMax for category data, to None for unsorted data, to MinMax
                // for sorted evenly spaced data, and to MinMaxWithUnevenSpacing for sorted
                // unevenly spaced data.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (!resamplingParams.IsSortedData)
                    {
                        resamplingMode = ResamplingMode.None;
                    }
                    else
                    {
                        if (resamplingParams.IsEvenlySpacedData)
                        {
                            resamplingMode = ResamplingMode.MinMax;
                        }
                        else
                        {
                            resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                        }
                    }
                }

                // ViewportWidth is passed as segmentsCount, so the batch methods aim for about two
                // output points per viewport unit; e.g. width 800 with 160000 points gives batches
                // of 100 and 1600 points.
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        ResampleMinMax(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;

                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleRange(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;

                    case ResamplingMode.Max:
                        ResampleMaxOfByte(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.MinOrMax:
                        // Shares ResampleMinMax with the MinMax case and differs only by passing
                        // true as its final argument.
                        ResampleMinMax(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;

                    case ResamplingMode.Min:
                        ResampleMinOfByte(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.Mid:
                        ResampleMidOfByte(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.None:
                        // Copies the range with false as the category flag, whatever
                        // IsCategoryData holds.
                        CopyPoints(xValues, yValues, pointRange, false, pointSeries);
                        break;
                    case ResamplingMode.Auto:
                        break;
                    // Any mode not listed leaves the series as cleared above, with no points.
                    default:
                        break;
                }
            }

            /// <summary>
            /// Same batch-maximum scheme as the ushort version, with byte Y values and X converted
            /// through WidenInt. Later indices win ties, and a trailing partial batch adds nothing.
            /// </summary>
            private void ResampleMaxOfByte(IList<int> xValues, IList<byte> yValues, IndexRange pointRange, int segmentsCount, bool isCategoryData, IPointSeries pointSeries)
            {
                int pointsInBatch;
                {
                    var totalPointCount = pointRange.Max - pointRange.Min + 1;
                    var batchCount = 2 * segmentsCount;
                    pointsInBatch = (totalPointCount / batchCount);
                    var capacity = (totalPointCount / pointsInBatch);

                    pointSeries.Capacity = capacity;
                }
                var pointCount = pointRange.Max;
                var yData = yValues.ToUncheckedList();
                int maxValueIndex = -1;
                double currentMax = double.MinValue;
                double currentYValue;
                int j = 0;
                for (int i = pointRange.Min; i <= pointCount; i++)
                {
                    currentYValue = yData[i];
                    if (currentMax <= currentYValue)
                    {
                        maxValueIndex = i;
                        currentMax = currentYValue;
                    }
                    if (++j < pointsInBatch)
                    {
                        continue;
                    }
                    // Category data uses the index as X; otherwise X comes from the batch's last
                    // point.
                    double x = isCategoryData ? i : WidenInt(xValues[i]);

                    PointSeriesExtensions.AddPoint(pointSeries, maxValueIndex, x, currentMax);
                    currentMax = double.MinValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Batch-minimum counterpart for byte Y values: &gt;= sends ties to the later index,
            /// and the minimum restarts at double.MaxValue after each emitted batch.
            /// </summary>
            private void ResampleMinOfByte(IList<int> xValues, IList<byte> yValues, IndexRange pointRange, int segmentsCount, bool isCategoryData, IPointSeries pointSeries)
            {
                int pointsInBatch;
                {
                    var totalPointCount = pointRange.Max - pointRange.Min + 1;
                    var batchCount = 2 * segmentsCount;
                    pointsInBatch = (totalPointCount / batchCount);
                    var capacity = (totalPointCount / pointsInBatch);

                    pointSeries.Capacity = capacity;
                }
                var pointCount = pointRange.Max;
                var yData = yValues.ToUncheckedList();
                int minValueIndex = -1;
                double currentMin = double.MaxValue;
                double currentYValue;
                int j = 0;
                for (int i = pointRange.Min; i <= pointCount; i++)
                {
                    currentYValue = yData[i];
                    if (currentMin >= currentYValue)
                    {
                        minValueIndex = i;
                        currentMin = currentYValue;
                    }
                    // Points before the batch's last one only update the running minimum.
                    if (++j < pointsInBatch) continue;
                    double x = isCategoryData ? i : WidenInt(xValues[i]);

                    PointSeriesExtensions.AddPoint(pointSeries, minValueIndex, x, currentMin);
                    currentMin = double.MaxValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Emits, per full batch of byte Y values, the midpoint of the batch minimum and
            /// maximum at the batch's last index. Example: a batch of 10, 40, 20 gives 25.
            /// </summary>
            private void ResampleMidOfByte(IList<int> xValues, IList<byte> yValues, IndexRange pointRange, int segmentsCount, bool isCategoryData, IPointSeries pointSeries)
            {
                int pointsInBatch;
                {
                    var totalPointCount = pointRange.Max - pointRange.Min + 1;
                    var batchCount = 2 * segmentsCount;
                    pointsInBatch = (totalPointCount / batchCount);
                    var capacity = (totalPointCount / pointsInBatch);

                    pointSeries.Capacity = capacity;
                }
                var pointCount = pointRange.Max;
                var yData = yValues.ToUncheckedList();
                double currentMin = double.MaxValue;
                double currentMax = double.MinValue;
                double currentYValue;
                int j = 0;
                for (int i = pointRange.Min; i <= pointCount; i++)
                {
                    currentYValue = yData[i];
                    currentMin = currentMin < currentYValue ? currentMin : currentYValue;
                    currentMax = currentMax > currentYValue ? currentMax : currentYValue;
                    if (++j < pointsInBatch) continue;
                    double x = isCategoryData ? i : WidenInt(xValues[i]);

                    // Both extremes are reset after emitting, so batches never share values.
                    PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5 * (currentMax + currentMin));
                    currentMin = double.MaxValue;
                    currentMax = double.MinValue;
                    j = 0;
                }
            }
        }
    }
}
