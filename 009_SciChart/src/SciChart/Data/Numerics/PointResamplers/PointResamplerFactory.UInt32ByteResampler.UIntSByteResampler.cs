using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        #region Uint, Byte Point Resamplers

        private partial class UInt32ByteResampler : PointResamplerBase<uint, byte>
        {
            /// <summary>
            /// Produces the maximum of each chunk for DataPointResampling where the x-Type is 'Uint' and the y-Type is 'Byte'
            /// </summary>
            private void ResampleMax(IList<uint> xValues, IList<byte> yValues, IndexRange pointRange, int viewportWidth, bool isCategory, IPointSeries pointSeries)
            {
                int xMax = pointRange.Max;
                int xMin;
                xMin = pointRange.Min;
                int dx = xMax - xMin + 1;
                int dxOnTwice = 2 * viewportWidth;
                // chunkCount is the number of source points folded into each output point, not the
                // number of chunks. For example, dx = 10000 and viewportWidth = 500 give
                // chunkCount = 10 and targetSize = 1000. The next line needs dx to be at least 2 *
                // viewportWidth, or chunkCount is 0 and the division throws.
                int chunkCount = dx / dxOnTwice;
                int targetSize = dx / chunkCount;
                pointSeries.Capacity = targetSize;
                double max = double.MinValue;
                int maxIndex;
                maxIndex = -1;
                //Array access for list is faster: Assumed bounds are correct
                byte[] yUnbox = yValues.ToUncheckedList();
                int count = 0;
                for (int i = xMin; i <= xMax; i++)
                {
                    double val;
                    double yUnboxMax = yUnbox[i];
                    // Written as !(max > y) so that an equal value moves maxIndex to the later
                    // point. Every point therefore replaces the double.MinValue start value.
                    if (!(max > yUnboxMax))
                    {
                        max = yUnboxMax;
                        maxIndex = i;
                    }
                    // Only full chunks are emitted. Points left over after the last full chunk add
                    // nothing to pointSeries.
                    if (++count < chunkCount)
                    {
                        continue;
                    }
                    // The x value comes from the last index of the chunk, while the index passed
                    // with it is where the maximum was found. For category data the index itself
                    // is the x value.
                    val = isCategory ? i : ToDoubleFromUInt(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, maxIndex, val, max);
                    // Reset per chunk. maxIndex is not reset because the first point of the next
                    // chunk always overwrites it.
                    max = double.MinValue;
                    count = 0;
                }
            }

            /// <summary>
            /// Produces the minimum of each chunk for DataPointResampling where the x-Type is 'Uint' and the y-Type is 'Byte'
            /// </summary>
            private void ResampleMin(IList<uint> xValues, IList<byte> yValues, IndexRange pointRange, int viewportWidth, bool isCategory, IPointSeries pointSeries)
            {
                int xMax = pointRange.Max;
                int xMin;
                xMin = pointRange.Min;
                int dx = xMax - xMin + 1;
                int dxOnTwice = 2 * viewportWidth;
                // Same chunk sizing as ResampleMax. dx must be at least 2 * viewportWidth, so that
                // chunkCount is non-zero before dividing.
                int chunkCount = dx / dxOnTwice;
                int targetSize = dx / chunkCount;
                pointSeries.Capacity = targetSize;
                double min = double.MaxValue;
                int minIndex;
                minIndex = -1;
                //Array access for list is faster: Assumed bounds are correct
                byte[] yUnbox = yValues.ToUncheckedList();
                int count = 0;
                for (int i = xMin; i <= xMax; i++)
                {
                    double val;
                    double yUnboxMin = yUnbox[i];
                    // With !(min < y), an equal value moves minIndex to the later point.
                    if (!(min < yUnboxMin))
                    {
                        min = yUnboxMin;
                        minIndex = i;
                    }
                    if (++count < chunkCount)
                    {
                        continue;
                    }
                    // x is read at the chunk's last index, and minIndex marks the minimum's
                    // position.
                    val = isCategory ? i : ToDoubleFromUInt(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, minIndex, val, min);
                    min = double.MaxValue;
                    count = 0;
                }
            }

            /// <summary>
            /// Produces the midpoint between minimum and maximum of each chunk for DataPointResampling where the x-Type is 'Uint' and the y-Type is 'Byte'
            /// </summary>
            private void ResampleMid(IList<uint> xValues, IList<byte> yValues, IndexRange pointRange, int viewportWidth, bool isCategory, IPointSeries pointSeries)
            {
                int xMax = pointRange.Max;
                int xMin;
                xMin = pointRange.Min;
                int dx = xMax - xMin + 1;
                int dxOnTwice = 2 * viewportWidth;
                int chunkCount = dx / dxOnTwice;
                int targetSize = dx / chunkCount;
                pointSeries.Capacity = targetSize;
                double max = double.MinValue;
                double min = double.MaxValue;

                //Array access for list is faster: Assumed bounds are correct
                byte[] yUnbox = yValues.ToUncheckedList();
                int count = 0;
                for (int i = xMin; i <= xMax; i++)
                {
                    double val;
                    double yUnboxMax = yUnbox[i];

                    // min and max are tracked together so the emitted y is their midpoint. For a
                    // chunk holding 10, 40 and 25 that gives 0.5 * (40 + 10) = 25.
                    min = min < yUnboxMax ? min : yUnboxMax;
                    max = max > yUnboxMax ? max : yUnboxMax;
                    if (++count < chunkCount)
                    {
                        continue;
                    }
                    val = isCategory ? i : ToDoubleFromUInt(xValues[i]);
                    // Mid has no single source point, so the chunk's last index i is used as the
                    // point index.
                    PointSeriesExtensions.AddPoint(pointSeries, i, val, 0.5 * (max + min));
                    min = double.MaxValue;
                    max = double.MinValue;
                    count = 0;
                }
            }

            private IPointSeries ResampleRange(IList<uint> xValues, IList<byte> yValues, IndexRange pointRange, int viewportWidth, bool isCategory, IRange visibleRange, IPointSeries pointSeries)
            {
                double xRangeMinD;
                double xRangeMaxD;
                // x bounds are worked out before the scan so that ResampleRangeCore can bucket by
                // x value rather than by index.
                GetValueBounds(xValues, pointRange, visibleRange, out xRangeMinD, out xRangeMaxD);

                int xMax = pointRange.Max;
                int xMin = pointRange.Min;
                // Two points per pixel (a min and a max) plus one. For example, a width of 500
                // reserves 1001.
                int capacity = viewportWidth * 2 + 1;
                pointSeries.Capacity = capacity;

                ResampleRangeCore(xValues, yValues, pointSeries, xMin, xMax, xRangeMinD, xRangeMaxD, viewportWidth, isCategory);

                return pointSeries;
            }

            private void GetValueBounds(IList<uint> xValues, IndexRange pointRange, IRange visibleRange, out double xRangeMin, out double xRangeMax)
            {
                xRangeMin = ToDoubleFromUInt(xValues[pointRange.Min]);
                xRangeMax = ToDoubleFromUInt(xValues[pointRange.Max]);

                // An IndexRange holds indices, not x values, so in that case the bounds stay at
                // the data's first and last x.
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    xRangeMin = visibleRange.Min.ToDouble();
                    xRangeMax = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Scans forward from xPtr/yPtr while x stays at or below xCurMax, for at most
            /// count points. It returns false when the run scanned is NaN. count must be at least
            /// 1, because the first element is read before count is checked.
            /// </summary>
            private static unsafe bool ScanExtremes(uint* xPtr, byte* yPtr, int index, int count, double xCurMax,
                out double yMin, out double yMax, out int yMinIndex, out int yMaxIndex, out int scanned)
            {
                scanned = 0;
                yMinIndex = yMaxIndex = index;

                double xcurrent = ToDoubleFromUInt(*xPtr);
                double ycurrent = ToDoubleFromByte(*yPtr);
                yMin = yMax = ycurrent;

                bool firstIsNaN = false;
                bool hasMore = true;

                // A non-short-circuit & is used here. Both operands are plain bools, so the result
                // is the same as &&.
                while (xcurrent <= xCurMax & hasMore)
                {
                    bool isNaN = double.IsNaN(ycurrent);
                    // A run never mixes NaN and non-NaN y values. The first point decides which
                    // kind the run is, and the scan stops at the first change.
                    if (scanned == 0)
                    {
                        firstIsNaN = isNaN;
                    }
                    else if (firstIsNaN != isNaN)
                    {
                        break;
                    }

                    // <= and >= let later equal values take the index. Both extremes start at the
                    // first point, so both indices are always valid.
                    if (ycurrent <= yMin)
                    {
                        yMinIndex = index;
                        yMin = ycurrent;
                    }
                    if (ycurrent >= yMax)
                    {
                        yMaxIndex = index;
                        yMax = ycurrent;
                    }
                    index++;

                    scanned++;
                    // Pointers advance only while more points remain, so nothing past count is
                    // ever dereferenced.
                    hasMore = scanned < count;
                    if (hasMore)
                    {
                        xcurrent = ToDoubleFromUInt(*(++xPtr));
                        ycurrent = ToDoubleFromByte(*(++yPtr));
                    }
                }

                return !firstIsNaN;
            }

            private static double ToDoubleFromUInt(uint value)
            {
                return value;
            }

            private static double ToDoubleFromByte(byte value)
            {
                return value;
            }
        }

        #endregion

        #region Sbyte Point Resamplers

        private partial class UIntSByteResampler : PointResamplerBase<uint, sbyte>
        {
            #region DataPointResampling

            /// <summary>
            /// Produces the maximum of each chunk for DataPointResampling where the x-Type is 'Uint' and the y-Type is 'Sbyte'
            /// </summary>
            /// <param name="xValues">The xValues of the points</param>
            /// <param name="yValues">The yValues of the points</param>
            /// <param name="pointRange">The index range of the xValues/yValues arrays</param>
            /// <param name="viewportWidth">The viewport width</param>
            /// <param name="isCategory">Whether the data is 'CategoryData'</param>
            /// <param name="pointSeries">The series the resampled points are added to</param>
            private void ResampleMax(IList<uint> xValues, IList<sbyte> yValues, IndexRange pointRange, int viewportWidth, bool isCategory, IPointSeries pointSeries)
            {
                int xMax = pointRange.Max;
                int xMin;
                xMin = pointRange.Min;
                int dx = xMax - xMin + 1;
                int dxOnTwice = 2 * viewportWidth;
                int chunkCount = dx / dxOnTwice;
                int targetSize = dx / chunkCount;
                pointSeries.Capacity = targetSize;
                double max = double.MinValue;
                int maxIndex;
                maxIndex = -1;
                //Array access for list is faster: Assumed bounds are correct
                sbyte[] yUnbox = yValues.ToUncheckedList();
                int count = 0;
                for (int i = xMin; i <= xMax; i++)
                {
                    double val;
                    double yUnboxMax = yUnbox[i];
                    if (!(max > yUnboxMax))
                    {
                        max = yUnboxMax;
                        maxIndex = i;
                    }
                    if (++count < chunkCount)
                    {
                        continue;
                    }
                    val = isCategory ? i : ConvertX(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, maxIndex, val, max);
                    max = double.MinValue;
                    count = 0;
                }
            }

            /// <summary>
            /// Produces the minimum of each chunk for DataPointResampling where the x-Type is 'Uint' and the y-Type is 'Sbyte'
            /// </summary>
            /// <param name="xValues">The xValues of the points</param>
            /// <param name="yValues">The yValues of the points</param>
            /// <param name="pointRange">The index range of the xValues/yValues arrays</param>
            /// <param name="viewportWidth">The viewport width</param>
            /// <param name="isCategory">Whether the data is 'CategoryData'</param>
            /// <param name="pointSeries">The series the resampled points are added to</param>
            private void ResampleMin(IList<uint> xValues, IList<sbyte> yValues, IndexRange pointRange, int viewportWidth, bool isCategory, IPointSeries pointSeries)
            {
                int xMax = pointRange.Max;
                int xMin;
                xMin = pointRange.Min;
                int dx = xMax - xMin + 1;
                int dxOnTwice = 2 * viewportWidth;
                int chunkCount = dx / dxOnTwice;
                int targetSize = dx / chunkCount;
                pointSeries.Capacity = targetSize;
                double min = double.MaxValue;
                int minIndex;
                minIndex = -1;
                //Array access for list is faster: Assumed bounds are correct
                sbyte[] yUnbox = yValues.ToUncheckedList();
                int count = 0;
                for (int i = xMin; i <= xMax; i++)
                {
                    double val;
                    double yUnboxMin = yUnbox[i];
                    if (!(min < yUnboxMin))
                    {
                        min = yUnboxMin;
                        minIndex = i;
                    }
                    if (++count < chunkCount)
                    {
                        continue;
                    }
                    val = isCategory ? i : ConvertX(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, minIndex, val, min);
                    min = double.MaxValue;
                    count = 0;
                }

            }

            /// <summary>
            /// Produces the midpoint between minimum and maximum of each chunk for DataPointResampling where the x-Type is 'Uint' and the y-Type is 'Sbyte'
            /// </summary>
            /// <param name="xValues">The xValues of the points</param>
            /// <param name="yValues">The yValues of the points</param>
            /// <param name="pointRange">The index range of the xValues/yValues arrays</param>
            /// <param name="viewportWidth">The viewport width</param>
            /// <param name="isCategory">Whether the data is 'CategoryData'</param>
            /// <param name="pointSeries">The series the resampled points are added to</param>
            private void ResampleMid(IList<uint> xValues, IList<sbyte> yValues,
                IndexRange pointRange, int viewportWidth, bool isCategory, IPointSeries pointSeries)
            {
                int xMax = pointRange.Max;
                int xMin;
                xMin = pointRange.Min;
                int dx = xMax - xMin + 1;
                int dxOnTwice = 2 * viewportWidth;
                int chunkCount = dx / dxOnTwice;
                int targetSize = dx / chunkCount;
                pointSeries.Capacity = targetSize;
                double min = double.MaxValue;
                double max = double.MinValue;

                //Array access for list is faster: Assumed bounds are correct
                sbyte[] yUnbox = yValues.ToUncheckedList();
                int count = 0;

                for (int i = xMin; i <= xMax; i++)
                {
                    double val;
                    double yUnboxMax = yUnbox[i];

                    min = min < yUnboxMax ? min : yUnboxMax;
                    max = max > yUnboxMax ? max : yUnboxMax;
                    if (++count < chunkCount)
                    {
                        continue;
                    }
                    val = isCategory ? i : ConvertX(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, i, val, 0.5 * (max + min));
                    min = double.MaxValue;
                    max = double.MinValue;
                    count = 0;
                }
            }

            #endregion

            public sealed override void Execute(IList<uint> xValues, IList<sbyte> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;
                // The series is emptied first so that every branch below fills it from scratch.
                pointSeries.Clear(false);
                // Small ranges compared with the viewport are copied through unchanged, and the
                // Auto selection below is skipped.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    ResampleNone(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }
                if (resamplingMode == ResamplingMode.Auto)
                {
                    //These below are fast conditions to evaluate
                    if (resamplingParams.IsCategoryData)
                    {
                        // Category x values are indices, so they are sorted and evenly spaced by
                        // definition.
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (!resamplingParams.IsSortedData)
                    {
                        // Chunking assumes x increases with index, so unsorted data is passed
                        // through untouched.
                        resamplingMode = ResamplingMode.None;
                    }
                    else if (resamplingParams.IsEvenlySpacedData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else
                    {
                        // Sorted but uneven x needs bucketing by x value, which ResampleIndexRange
                        // does using the visible range.
                        resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                }
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleIndexRange(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        // The last argument selects MinOrMax behaviour within the shared MinMax
                        // routine.
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        // This passes false for isCategory, whereas the early-return path above
                        // passes resamplingParams.IsCategoryData.
                        ResampleNone(xValues, yValues, pointRange, false, pointSeries);
                        break;
                }
            }
        }

        #endregion
    }
}
