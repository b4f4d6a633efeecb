using System.Collections;
using SciChart.Core;
using SciChart.Core.Cpp.Interop;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics
{
    /// <summary>
    /// A point resampler, used to resample a large set of data to a smaller set of data, so as to speed up rendering
    /// </summary>
    internal interface IPointResampler_Old
    {
        /// <summary>
        /// The resampling horizontalResolution. A value of 0 sets auto resolution based on ViewportWidth
        /// </summary>
        /// <remarks>
        /// The resolution gives the number of output points when reducing an xy plot to a smaller number from the
        /// input data. Typically this can be set to the viewport horizontalResolution
        /// </remarks>
        int Resolution { get; }

        /// <summary>
        /// The resampling mode, used to configure the type of resampler  to use
        /// </summary>
        ResamplingMode ResamplingMode { get; }

        /// <summary>
        /// Indicates whether the Resampler needs to reduce the output data. 
        /// If the resolution is 0 (dynamic sampling) the resampling mode is honored. <para/>
        /// If the resolution is not/0 (fixed horizontalResolution) and the #of input data the horizontalResolution, the resampler will
        /// return unsampled data.
        /// </summary>
        /// <returns>True if reduction is required</returns>
        bool RequiresReduction(IndexRange pointIndices, int viewportWidth);

        /// <summary>
        /// Returns a new Resampled of the same concrete type but with 'newMode'
        /// </summary>
        /// <param name="newMode"></param>
        /// <returns></returns>
        IPointResampler_Old WithMode(ResamplingMode newMode);

        /// <summary>
        /// Performs the resampling.
        /// Use the ResamplingMode to determine the type of resampling used (e.g. mid-point, minimum or maximum)
        /// Use the Resolution to determine the #of output points generated
        /// </summary>
        /// <param name="inputPoints"></param>
        /// <param name="viewportWidth">The default viewport width in pixels when resolution is zero</param>
        /// <returns>An array of points</returns>
        IList ReducePoints(IList inputPoints, int viewportWidth);

        /// <summary>
        /// Performs the resampling on a range in the xVals, yVals arrays.
        /// Use the ResamplingMode to determine the type of resampling used (e.g. mid-point, minimum or maximum)
        /// Use the Resolution to determine the #of output points generated
        /// </summary>
        /// <param name="inputPoints"></param>
        /// <param name="pointIndices"></param>
        /// <param name="viewportWidth">The default viewport width in pixels when resolution is zero</param>
        /// <returns>An array of points</returns>
        IList ReducePoints(IList inputPoints, IndexRange pointIndices, int viewportWidth);
    }
}
