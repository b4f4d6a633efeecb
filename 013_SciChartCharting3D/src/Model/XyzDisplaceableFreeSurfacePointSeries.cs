using System;

using SciChart.Charting3D.Model.DataSeries;
using SciChart.Core.Extensions;

namespace SciChart.Charting3D.Model
{
    /// <summary>
    /// Renders a 3D surface of a heightmap in XYZ/UVW coordinates using a solid or color mapped style.
    /// </summary>
    /// <typeparam name="TXYZ">The type of X,Y,Z values given to the DataSeries</typeparam>
    public class XyzDisplaceableFreeSurfacePointSeries<TXYZ> : FreeSurfacePointSeries3D<TXYZ, TXYZ, TXYZ>, IDisplaceableFreeSurfacePointSeries where TXYZ : IComparable
    {
        /// <summary>
        /// The data series is held by reference. Only its InternalArray is snapshotted at
        /// construction.
        /// </summary>
        private readonly XyzDisplaceableFreeSurfaceDataSeries<TXYZ> _dataSeries;
        private readonly DoubleDoubleList<TXYZ> _displacementMap;

        public XyzDisplaceableFreeSurfacePointSeries(XyzDisplaceableFreeSurfaceDataSeries<TXYZ> dataSeries) : base(dataSeries)
        {
            _dataSeries = dataSeries;

            var uSize = _dataSeries.UCount;
            var vSize = _dataSeries.VCount;
            // The grid is wrapped with the series' u and v counts. If the grid was resized after
            // the series was built, the wrapper may not match the array's real shape.
            _displacementMap = new DoubleDoubleList<TXYZ>(_dataSeries.InternalArray, uSize, vSize);
        }

        /// <summary>
        /// The indices are swapped to match how the data series reads the same grid, so v selects
        /// the row and u the column.
        /// </summary>
        public double this[int uIndex, int vIndex]
        {
            // Note: y is zIndex (row), x is xIndex (column)
            get { return _displacementMap[vIndex, uIndex]; }
        }

        /// <summary>
        /// Returning false here means displacements are treated as offsets added to the base
        /// surface positions.
        /// </summary>
        public bool IsAxesPropagationAbsolute { get { return false; } }

        /// <summary>
        /// All three axes are displaced, matching the three offsets the data series adds.
        /// </summary>
        public DisplacementAxis3D DisplacementAxes { get { return DisplacementAxis3D.XAxis | DisplacementAxis3D.YAxis | DisplacementAxis3D.ZAxis; } }
    }
}
