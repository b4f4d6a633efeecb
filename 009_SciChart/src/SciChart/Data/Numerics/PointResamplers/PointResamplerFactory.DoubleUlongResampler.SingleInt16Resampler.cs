using System.Collections.Generic;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        /// <summary>
        /// XY resampler for <see cref="double"/>-<see cref="ulong"/>, on the shared routines of its base.
        /// </summary>
        private class DoubleUlongResampler : PointResamplerBase<double, ulong>
        {
            public sealed override void Execute(IList<double> xValues, IList<ulong> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                ResampleByMode(xValues, yValues, resamplingParams, resamplingMode, pointSeries);
            }
        }

        /// <summary>
        /// XY resampler for <see cref="float"/>-<see cref="short"/>, on the shared routines of its base.
        /// </summary>
        private class SingleInt16Resampler : PointResamplerBase<float, short>
        {
            public sealed override void Execute(IList<float> xValues, IList<short> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                ResampleByMode(xValues, yValues, resamplingParams, resamplingMode, pointSeries);
            }
        }
    }
}
