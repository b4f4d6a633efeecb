/*
 * Declares resamplers that build a point series from X and Y columns over an index range, for a
 * visible X range and viewport width; settable flags describe the data's layout.
 */
using System.Collections;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public interface IPointResampler
    {
        bool IsFifoData { get; set; }

        bool IsSortedData { get; set; }

        bool IsEvenlySpacedData { get; set; }

        bool IsCategoryData { get; set; }

        IPointSeries Execute(ResamplingMode resamplingMode, IList xColumn, IList yColumn, IndexRange pointRange, IRange visibleXRange, int viewportWidth, IPointSeries lastPointSeries);
    }
}
