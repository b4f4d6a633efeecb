using System;
using System.Collections.Generic;
using SciChart.Charting2D.Interop;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// Extensions that fill and narrow the engine's resampling arguments for the extreme resamplers.
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// Fills the engine's arguments for one resampling pass of the given mode. Auto and
        /// MinMaxWithUnevenSpacing are decided here from the data layout, since the engine knows
        /// only MinMax and the kind of data.
        /// </summary>
        public static void ToResamplingArgs<TX>(this ResamplingParams resamplingParams, ResamplingMode mode, IList<TX> xColumn, ResamplingArgs args)
        {
            ResamplingData data;
            if (resamplingParams.IsCategoryData)
            {
                data = ResamplingData.CategoryData;
            }
            else if (!resamplingParams.IsSortedData)
            {
                data = ResamplingData.UnsortedData;
            }
            else if (resamplingParams.IsEvenlySpacedData && mode != ResamplingMode.MinMaxWithUnevenSpacing)
            {
                data = ResamplingData.LinearData;
            }
            else
            {
                data = ResamplingData.UnevenlySpacedData;
            }

            args.Resampling = mode == ResamplingMode.Auto || mode == ResamplingMode.MinMaxWithUnevenSpacing
                ? SciChart.Charting2D.Interop.ResamplingMode.MinMax
                : (SciChart.Charting2D.Interop.ResamplingMode)(int)mode;
            args.Data = data;
            args.StartIndex = resamplingParams.PointRange.Min;
            args.EndIndex = resamplingParams.PointRange.Max;
            args.ViewportWidth = resamplingParams.ViewportWidth;
            args.ResamplingPrecision = (uint)resamplingParams.ResamplingPrecision;
            if (resamplingParams.VisibleRange != null)
            {
                var visible = resamplingParams.VisibleRange.AsDoubleRange();
                args.MinXInclusive = visible.Min;
                args.MaxXInclusive = visible.Max;
            }

            args.IsFifo = resamplingParams.IsFifo;
            args.FifoCapacity = resamplingParams.FifoSize;
            args.InputBaseIndex = resamplingParams.FifoStartIndex;
            args.HasNaN = resamplingParams.ContainsNaN;
            args.ZeroLineY = resamplingParams.ZeroLineY;
        }

        /// <summary>
        /// Narrows the arguments' X window to the X values from startIndex to endIndex, the span a
        /// partial resample covers.
        /// </summary>
        public static void CorrectXRange<TX>(this ResamplingArgs args, IList<TX> xColumn, int startIndex, int endIndex) where TX : IComparable
        {
            args.MinXInclusive = xColumn[startIndex].ToDouble();
            args.MaxXInclusive = xColumn[endIndex].ToDouble();
        }
    }
}
