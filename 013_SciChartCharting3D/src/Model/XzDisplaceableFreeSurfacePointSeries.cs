using System;

using SciChart.Charting3D.Model.DataSeries;
using SciChart.Core.Extensions;

namespace SciChart.Charting3D.Model
{
    /// <summary>
    /// Renders a 3D surface of a heightmap in XYZ/UVW coordinates using a solid or color mapped style.
    /// </summary>
    /// <typeparam name="TXZ">The type of X, Z values supplied to the DataSeries</typeparam>
    /// <typeparam name="TY">The type of Y values supplied to the DataSeries</typeparam>
    public class XzDisplaceableFreeSurfacePointSeries<TXZ, TY> : FreeSurfacePointSeries3D<TXZ, TY, TXZ>, IDisplaceableFreeSurfacePointSeries where TXZ : IComparable where TY : IComparable
    {
        /// <summary>
        /// The data series is held by reference. Only its InternalArray is snapshotted at
        /// construction.
        /// </summary>
        private readonly XzDisplaceableFreeSurfaceDataSeries<TXZ, TY> _dataSeries;
        private readonly DoubleDoubleList<TXZ> _displacementMap;

        public XzDisplaceableFreeSurfacePointSeries(XzDisplaceableFreeSurfaceDataSeries<TXZ, TY> dataSeries) : base(dataSeries)
        {
            _dataSeries = dataSeries;

            var uSize = _dataSeries.UCount;
            var vSize = _dataSeries.VCount;
            // The grid is wrapped with the series' u and v counts. If the grid was resized
            // afterwards, those counts may not match the array.
            _displacementMap = new DoubleDoubleList<TXZ>(_dataSeries.InternalArray, uSize, vSize);
        }

        /// <summary>
        /// The indices are swapped to match the data series read order, so v selects the row and u
        /// the column.
        /// </summary>
        public double this[int uIndex, int vIndex]
        {
            // Note: y is zIndex (row), x is xIndex (column)
            get { return _displacementMap[vIndex, uIndex]; }
        }

        /// <summary>
        /// Returning false here means displacements are treated as offsets relative to the base
        /// surface positions.
        /// </summary>
        public bool IsAxesPropagationAbsolute { get { return false; } }

        /// <summary>
        /// Only X and Z are flagged as displaced, matching the two offsets the data series adds. Y
        /// stays undisplaced.
        /// </summary>
        public DisplacementAxis3D DisplacementAxes { get { return DisplacementAxis3D.XAxis | DisplacementAxis3D.ZAxis; } }
    }
}
