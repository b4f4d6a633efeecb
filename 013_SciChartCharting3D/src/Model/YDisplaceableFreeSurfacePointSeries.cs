using System;

using SciChart.Data.Model;

namespace SciChart.Charting3D.Model
{
    /// <summary>
    /// Represents the results of analysing a data-series into a point-series format ready for rendering on the screen or hit-tests.
    /// This Point-Series corresponds to a generic <see cref="YDisplaceableFreeSurfaceDataSeries{TX,TY,TZ}"/> 
    /// </summary>
    public class YDisplaceableFreeSurfacePointSeries<TX, TY, TZ> : FreeSurfacePointSeries3D<TX, TY, TZ>, IDisplaceableFreeSurfacePointSeries 
        where TX : IComparable where TY : IComparable where TZ : IComparable
    {
        /// <summary>
        /// Held for the map's dimensions and backing array, which are read once in the constructor.
        /// </summary>
        private readonly YDisplaceableFreeSurfaceDataSeries<TX, TY, TZ> _dataSeries;
        private readonly DoubleDoubleList<TY> _displacementMap; 

        /// <summary>
        /// Creates an instance of the <see cref="YDisplaceableFreeSurfacePointSeries{TX,TY,TZ}"/> class
        /// </summary>
        /// <param name="dataSeries">A <see cref="YDisplaceableFreeSurfaceDataSeries{TX,TY,TZ}"/> to analyse into a three-dimensional point-series</param>
        public YDisplaceableFreeSurfacePointSeries(YDisplaceableFreeSurfaceDataSeries<TX, TY, TZ> dataSeries) : base(dataSeries)
        {
            _dataSeries = dataSeries;
            // Built over the data series' live internal array, so this point series reads
            // displacements as they are at access time rather than a snapshot, and a later
            // CopyFrom swap is not seen.
            _displacementMap = new DoubleDoubleList<TY>(_dataSeries.InternalArray, _dataSeries.UCount, _dataSeries.VCount);
        }

        /// <summary>
        /// Returns the Y height displacement in relative coordinates, for passing to the shader pipeline as a height-map for rendering in UVC space
        /// </summary>
        /// <param name="uIndex">The index in the u-direction</param>
        /// <param name="vIndex">The index in the v-direction</param>
        /// <returns>The Y Height Displacement in relative coordinates (ready for passing to a shader)</returns>
        public double this[int uIndex, int vIndex]
        {
            // Same row-by-V, column-by-U swap as the data series, so callers pass U first and the
            // map is indexed V first.
            get { return _displacementMap[vIndex, uIndex]; }
        }

        /// <summary>
        /// Returns <b>True</b> if the Axes Propagation should be absolute. i.e. internal 3D Contour (<see cref="IContourPointSeries3D"/>) and Surface
        /// renderables will re-size/scale their outputs to match the size of the axis x-axis, y-axis and z-axis.
        /// </summary>
        /// <remarks>
        /// Returns <b>True</b> if axes propagation should be absolute. i.e. for a <see cref="IFreeSurfacePointSeries3D"/> the x-axis propagates the size of the 
        /// u-index in the input, v-axis the size of the v-index, but the y-axis does not propagate as it is the depth variable equal to the z-value. 
        /// Contour3D and Surfaces renderables will re-size/scale their outputs to match the size of the axis. In both cases the graph will have the same 
        /// shape as the input points.
        /// </remarks>
        public bool IsAxesPropagationAbsolute
        {
            // Always absolute for this series, so surface renderables scale output to the axis
            // sizes.
            get { return true; }
        }

        /// <summary>
        /// Specifies the axis in which height displacement (and hence dynamic re-scaling, and dynamic axis propagation) will happen.
        /// Values can be either XAxis, YAxis or ZAxis (or None for non-displaceable series)
        /// </summary>
        public DisplacementAxis3D DisplacementAxes
        {
            // Always Y, matching the data series, which adds displacement only to the y value.
            get { return DisplacementAxis3D.YAxis; }
        }
    }
}
