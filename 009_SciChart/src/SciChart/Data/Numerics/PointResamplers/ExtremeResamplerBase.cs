using System;
using System.Collections;
using System.Collections.Generic;
using SciChart.Charting2D.Interop;
using SciChart.Data.Model;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;

#pragma warning disable 1591
namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// Defines a point resampler that combines sets of min-max data. 
    /// </summary>
#pragma warning disable CS0618 // Type or member is obsolete
    public abstract class ExtremeResamplerBase<TX, TY> : PointResamplerBase<TX, TY> where TX : IComparable where TY : IComparable
    {
        /// <summary>
        /// One args instance is shared by every resampler of every type pair. It is only touched
        /// while ExtremeResamplersBuffers.SyncRoot is held, and each call resets it before filling
        /// it.
        /// </summary>
        private static ResamplingArgs nativeArgs = new ResamplingArgs();

        protected abstract void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, Vectori resampledIndices, TX[] xValues, TY[] yValues, ResamplingArgs args);
        protected abstract void MergeBySortingIndices_Internal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, Values<int> resampledIndices, Vectori indices, int ySize, int y1Size, int inputSize, int inputBaseIndex, bool isCategoryData, TX[] xValues, TY[] yValues, TY[] y1Values);
        protected abstract void MergeByPairingIndices_Internal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, Values<int> resampledIndices, Vectori indices, int ySize, int y1Size, int inputSize, int inputBaseIndex, bool isCategoryData, TX[] xValues, TY[] yValues, TY[] y1Values);

        /// <inheritdoc />
        public override void Execute(
            IList<TX> xColumn, IList<TY> yColumn, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries lastPointSeries)
        {
            DoubleRange GetRange(int min, int max)
            {
                return new DoubleRange(xColumn[min].ToDouble(), xColumn[max].ToDouble());
            }

            // The shared native index vector and args are process-wide, so the whole resample and
            // the copy-out must run under this lock. Otherwise a concurrent call could overwrite
            // indices before they are copied into the point series.
            lock (ExtremeResamplersBuffers.SyncRoot)
            {
                nativeArgs.Reset();
                resamplingParams.ToResamplingArgs(resamplingMode, xColumn, nativeArgs);

                try
                {
                    // The x range is only taken from the first and last elements when the data is
                    // sorted. It throws on an empty sorted column because index -1 is read.
                    var xRange = resamplingParams.IsSortedData
                        ? GetRange(0, xColumn.Count - 1)
                        : DoubleRange.UndefinedRange;

                    var state = new ResamplingState(lastPointSeries, resamplingParams);
                    state.Calculate(xRange, r => GetRange(r.Min, r.Max));

                    var operationType = state.Operation;
                    switch (operationType)
                    {
                        case ResamplingOperation.FullResample:
                            FullResample(xColumn, yColumn, lastPointSeries, nativeArgs, xRange);
                            break;
                        case ResamplingOperation.PartialResample:
                            var tmpPointSeries = new Point2DSeries(0);
                            // In a partial resample the native args cover only the new points:
                            // the viewport width takes NewPointsWidth, and the start and end index
                            // take FirstNewIndex and LastNewIndex.
                            nativeArgs.ViewportWidth = state.NewPointsWidth;
                            nativeArgs.StartIndex = state.FirstNewIndex;
                            nativeArgs.EndIndex = state.LastNewIndex;

                            // A RingBuffer column is passed to Concat as category data, so the
                            // appended points are handled as category data.
                            var isPointSeriesCategory = xColumn is RingBuffer<TX>;

                            // The x interval of the newly resampled segment is read from the
                            // column at XRangeStartIndex and XRangeEndIndex. Both must be valid
                            // indices into xColumn.
                            var interval = new DoubleRange(
                                xColumn[state.XRangeStartIndex].ToDouble(),
                                xColumn[state.XRangeEndIndex].ToDouble());

                            nativeArgs.CorrectXRange(xColumn, state.XRangeStartIndex,
                                state.XRangeEndIndex);

                            // New points go into a temporary series first, so the existing
                            // lastPointSeries is only extended and not overwritten.
                            FullResample(xColumn, yColumn, tmpPointSeries, nativeArgs, interval);

                            // xRange.Min is UndefinedRange's Min when the data is unsorted.
                            lastPointSeries.Concat(tmpPointSeries, isPointSeriesCategory, xRange.Min);
                            break;
                        case ResamplingOperation.NoOperation:
                            break;
                        default:
                            break;
                    }
                }
                finally
                {
                    // Clearing in finally leaves the shared index vector empty for the next
                    // caller, even when resampling throws. The indices are copied into the point
                    // series before this point.
                    ExtremeResamplersBuffers.NativeIndexVector.Clear();

                }

            }
        }

        private void FullResample(
            IList<TX> xColumn, IList<TY> yColumn, IPointSeries dest, ResamplingArgs args, DoubleRange range)
        {
            var convertedXValues = xColumn.ConvertToUncheckedList();
            var convertedYValues = yColumn.ConvertToUncheckedList();

            ResampleInternal(dest.XValues, dest.YValues, ExtremeResamplersBuffers.NativeIndexVector, convertedXValues.WrappedArray, convertedYValues.WrappedArray, args);

            dest.XRange = range;

            var indexes = dest.Indexes;
            // Setting Count before the copy sizes the destination Items so it can hold every
            // native index.
            indexes.Count = ExtremeResamplersBuffers.NativeIndexVector.Count;

            InteropFunctions.CopyToArray(ExtremeResamplersBuffers.NativeIndexVector, indexes.Items);
        }


        /// <summary>
        /// This is kept for overriders and routes to the sorting merge, matching the default merge
        /// path.
        /// </summary>
        [Obsolete("MergeXyyInternal method had become obsolete. Please override MergeBySortingIndices_Internal or MergeByPairingIndices_Internal instead.")]
        protected virtual void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues,
            Values<double> resampledY1Values, Values<int> resampledIndices, Vectori indices, int ySize, int y1Size, int inputSize, int inputBaseIndex,
            bool isCategoryData, TX[] xValues, TY[] yValues, TY[] y1Values)
        {
            MergeBySortingIndices_Internal(resampledXValues, resampledYValues, resampledY1Values, resampledIndices, indices, ySize, y1Size, inputSize, inputBaseIndex, isCategoryData, xValues, yValues, y1Values);
        }

        /// <summary>
        /// Resamples two sets of values to produce a smaller number of output points, with minumum information loss
        /// Primary usage is to set xValues=XValues from the DataSeries, yValues=YValues from the DataSeries (or IDrawingSurface). This produces a resampled set of Points.
        /// You can also do a two-step resample, using XyyResampler and PointResampler in that order to first calculate Min-Max values on indicators such as 
        /// ATR, Max High etc then second pass to resample price data.
        /// </summary>
        /// <param name="xColumn">The column of XValues to resample from</param>
        /// <param name="yColumn">The column of YValues to resample from</param>
        /// <param name="y1Column">The column of Y1Values to resample from</param>
        /// <param name="resamplingParams">Describes the resampling parameters such as ViewPort etc</param>
        /// <param name="resamplingMode">Chooses the resampling mode for the YValues</param>
        /// <param name="resamplingMode1">Chooses the resampling mode for the Y1Values</param>
        /// <param name="pointSeries">The output point series that receives the merged result</param>
        public override void Execute(IList<TX> xColumn, IList<TY> yColumn, IList<TY> y1Column,
            ResamplingParams resamplingParams, ResamplingMode resamplingMode, ResamplingMode resamplingMode1, IXyyPointSeries pointSeries)
        {

            UncheckedList<TX> convertedXValues = xColumn.ConvertToUncheckedList();
            UncheckedList<TY> convertedYValues = yColumn.ConvertToUncheckedList();
            UncheckedList<TY> convertedY1Values = y1Column.ConvertToUncheckedList();

            var xValues = convertedXValues.WrappedArray;
            var yValues = convertedYValues.WrappedArray;
            var y1Values = convertedY1Values.WrappedArray;

            var inputSize = xValues.Length;

            var inputBaseIndex = convertedXValues.BaseIndex;
            
            var isCategoryData = resamplingParams.IsCategoryData;

            lock (ExtremeResamplersBuffers.SyncRoot)
            {
                nativeArgs.Reset();

                try
                {
                    // Resample y-axes
                    resamplingParams.ToResamplingArgs(resamplingMode, xColumn, nativeArgs);
                    // Pairing is only attempted when neither pass used MinMax resampling.
                    // doResampling becomes true if either pass is MinMax, so the |= below
                    // accumulates that.
                    var doResampling = nativeArgs.Resampling == Charting2D.Interop.ResamplingMode.MinMax;

                    //   Resample y0
                    ResampleInternal(pointSeries.XValues, pointSeries.YValues, ExtremeResamplersBuffers.NativeIndexVector, xValues, yValues, nativeArgs);

                    var y0Size = ExtremeResamplersBuffers.NativeIndexVector.Count;

                    //   Resample y1
                    resamplingParams.ToResamplingArgs(resamplingMode1, xColumn, nativeArgs);
                    doResampling |= nativeArgs.Resampling == Charting2D.Interop.ResamplingMode.MinMax;

                    ResampleInternal(pointSeries.XValues, pointSeries.Y1Values, ExtremeResamplersBuffers.NativeIndexVector, xValues, y1Values, nativeArgs);

                    // The y1 pass appends its indices after the y0 indices in the shared vector,
                    // so the y1 count is the total minus y0Size. For example, 40 entries after y0
                    // and 75 after y1 give y1Size 35.
                    var y1Size = ExtremeResamplersBuffers.NativeIndexVector.Count - y0Size;

                    // Merge
                    if (!doResampling && y0Size == y1Size)
                    {
                        MergeByPairingIndices_Internal(pointSeries.XValues, pointSeries.YValues, pointSeries.Y1Values,
                            pointSeries.Indexes, ExtremeResamplersBuffers.NativeIndexVector,
                            y0Size,
                            y1Size,
                            inputSize, inputBaseIndex, isCategoryData,
                            xValues, yValues, y1Values);
                    }
                    else
                    {
                        MergeBySortingIndices_Internal(pointSeries.XValues, pointSeries.YValues, pointSeries.Y1Values,
                            pointSeries.Indexes, ExtremeResamplersBuffers.NativeIndexVector,
                            y0Size,
                            y1Size,
                            inputSize, inputBaseIndex, isCategoryData,
                            xValues, yValues, y1Values);
                    }
                }
                finally
                {
                    ExtremeResamplersBuffers.NativeIndexVector.Clear();
                }

            }
        }

    }
}
