/*
 * Resamples a Y column laid out on a uniform X grid into a point series by delegating the actual
 * extreme picking to a subclass. Execute takes a lock, fills the static shared resampling args and
 * asks ResamplingState whether a full or a partial resample is needed. A full resample writes
 * straight into the given series. A partial resample resamples only the new indices into a fresh
 * series and concatenates it onto the existing one. In both cases ResampleExtrema collects indices
 * in the shared native index vector, which is cleared when the lock is released.
 */
using System;
using System.Collections.Generic;
using SciChart.Charting2D.Interop;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// The base class for UniformExtremeResamplers. 
    /// </summary>
    /// <typeparam name="TY">The Y data type</typeparam>
    public abstract class UniformExtremeResamplerBase<TY> : PointResamplerBase, IUniformPointResampler<TY> where TY : IComparable
    {
        /// <summary>
        /// Static, so all instances and subclasses share it; it is only reset and filled while
        /// ExtremeResamplersBuffers.SyncRoot is held.
        /// </summary>
        protected static ResamplingArgs _resamplingArgs = new ResamplingArgs();

        /// <summary>
        /// Resamples the Y values into the resampled buffers
        /// </summary>
        /// <param name="xStart">The initial X value of the resampled series</param>
        /// <param name="xStep">The XStep of the resampled series</param>
        /// <param name="resampledYValues">The Result of input resampled according to resamplingMode</param>
        protected abstract void ResampleInternal(double xStart, double xStep, Values<double> resampledYValues, Vectori resampledIndices,
            TY[] yValues, ResamplingParams args);

        /// <summary>
        /// The lock covers the shared args and the shared native index vector, so concurrent calls
        /// cannot interleave their contents.
        /// </summary>
        public void Execute(double xStart, double xStep, IList<TY> yColumn, IPointSeries pointSeries, ResamplingParams resamplingParams)
        {
            var grid = new UniformGrid();
            grid.Start = xStart;
            grid.Step = xStep;

            // Inplace Resampling Buffer
            lock (ExtremeResamplersBuffers.SyncRoot)
            {
                // Prepare resamplingArgs
                _resamplingArgs.Reset();
                ExtensionMethods.ToResamplingArgs<double>(resamplingParams, resamplingParams.ResamplingMode, null, _resamplingArgs);

                try
                {
                    // An X range is only known for sorted data; unsorted data passes an undefined
                    // range instead.
                    var sortedMinMaxResamplableX = resamplingParams.IsSortedData 
                        ? grid.IndexToValueRange(0, yColumn.Count - 1) 
                        : DoubleRange.UndefinedRange;

                    var resamplingState = new ResamplingState(pointSeries, resamplingParams);
                    resamplingState.Calculate(sortedMinMaxResamplableX, grid.IndexToValueRange);
                    ResamplingOperation resamplingOperation = resamplingState.Operation;

                    // Operations other than these two leave the point series untouched.
                    switch (resamplingOperation)
                    {
                        case ResamplingOperation.FullResample:
                            
                            // Resample the whole data set
                            ResampleExtrema(grid.Start, grid.Step, yColumn, pointSeries, resamplingParams, sortedMinMaxResamplableX);
                            break;
                        
                        case ResamplingOperation.PartialResample:
                        
                            // Resample only the new part and append it to the existing point series
                            _resamplingArgs.ViewportWidth = resamplingState.NewPointsWidth;
                            _resamplingArgs.StartIndex = resamplingState.FirstNewIndex;
                            _resamplingArgs.EndIndex = resamplingState.LastNewIndex;

                            var sortedMinMaxResampledX = grid.IndexToValueRange(resamplingState.XRangeStartIndex, resamplingState.XRangeEndIndex);
                            _resamplingArgs.MinXInclusive = sortedMinMaxResampledX.Min;
                            _resamplingArgs.MaxXInclusive = sortedMinMaxResampledX.Max;

                            var count = resamplingState.XRangeEndIndex - resamplingState.XRangeStartIndex + 1;
                            UniformXyPointSeries newSeries = new UniformXyPointSeries(grid.Start, grid.Step, count);
                            ResampleExtrema(grid.Start, grid.Step, yColumn, newSeries, resamplingParams, sortedMinMaxResampledX);
                            // The new series is appended to the existing one. Whether the Y column
                            // is a ring buffer and the minimum resamplable X are passed along with
                            // it.
                            pointSeries.Concat(newSeries, yColumn is RingBuffer<TY>, sortedMinMaxResamplableX.Min);
                            break;
                    }
                }
                finally
                {
                    // Runs even if resampling throws, so the next call starts with an empty index
                    // vector.
                    ExtremeResamplersBuffers.NativeIndexVector.Clear();
                }
            }
        }

        private void ResampleExtrema(double xStart, double xStep, IList<TY> yColumn, 
            IPointSeries pointSeries, ResamplingParams resamplingParams, DoubleRange minMaxResamplableX)
        {
            // Resample Y
            var yValues = ConvertToUncheckedList(yColumn).Values;

            // The subclass writes resampled Y values into the series and their source indices into
            // the shared native vector.
            ResampleInternal(xStart, xStep, pointSeries.YValues, ExtremeResamplersBuffers.NativeIndexVector, yValues, resamplingParams);

            // Ensure XRange is only what we resampled over
            pointSeries.XRange = minMaxResamplableX;

            Values<int> indicies = pointSeries.Indexes;
            // The count is set to the native vector's length before copying, so the series exposes
            // exactly the copied indices.
            indicies.Count = ExtremeResamplersBuffers.NativeIndexVector.Count;

            InteropFunctions.CopyVectoriToArray(ExtremeResamplersBuffers.NativeIndexVector, indicies.Items);
        }

        private sealed class UniformGrid
        {
            public double Start;
            public double Step;

            /// <summary>
            /// With Start 10 and Step 0.5, indices 2..6 map to the X range 11..13.
            /// </summary>
            internal DoubleRange IndexToValueRange(int startIndex, int endIndex)
            {
                return new DoubleRange(Start + Step * startIndex, Start + Step * endIndex);
            }

            internal DoubleRange IndexToValueRange(IndexRange range)
            {
                return IndexToValueRange(range.Min, range.Max);
            }
        }
    }
}
