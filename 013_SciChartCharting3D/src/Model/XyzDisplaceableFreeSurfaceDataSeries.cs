using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting3D.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

namespace SciChart.Charting3D.Model
{
    /// <summary>
    /// Defines a vertically displaceable Heightmap, where X,Y,Z values are displaced by some value
    /// </summary>
    /// <typeparam name="TXYZ">The type of X,Y,Z values</typeparam>
    public abstract class XyzDisplaceableFreeSurfaceDataSeries<TXYZ> : FreeSurfaceDataSeries3D<TXYZ, TXYZ, TXYZ> where TXYZ : IComparable
    {
        /// <summary>
        /// Grid of per-point displacement values, separate from the base surface positions.
        /// CopyFrom replaces the whole grid rather than copying into it, so nothing may cache this
        /// reference across calls.
        /// </summary>
        private GridData<TXYZ> _displacementMap;
        /// <summary>
        /// When overridded in derived class, should return the displacement vertex at the passed dataValue, u, v
        /// </summary>
        /// <param name="dataValue"></param>
        /// <param name="u"></param>
        /// <param name="v"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        public abstract void GetDataDisplacement(TXYZ dataValue, double u, double v, out TXYZ x, out TXYZ y, out TXYZ z);

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="uCount"></param>
        /// <param name="vCount"></param>
        /// <param name="uMin"></param>
        /// <param name="uMax"></param>
        /// <param name="vMin"></param>
        /// <param name="vMax"></param>
        protected XyzDisplaceableFreeSurfaceDataSeries(int uCount, int vCount, double uMin, double uMax, double vMin, double vMax)
            : base(uCount, vCount, uMin, uMax, vMin, vMax)
        {
            // The grid starts with the same u and v counts as the base surface. Later row pushes
            // or a CopyFrom can change its size, and nothing here checks it against UCount or
            // VCount again.
            _displacementMap = new GridData<TXYZ>(uCount, vCount);
        }

        /// <summary>
        /// Gets or sets the horizontal displacement value at vIndex or uIndex
        /// </summary>
        /// <param name="uIndex">Index in the 'u' direction</param>
        /// <param name="vIndex">Index in the 'v' direction</param>
        public TXYZ this[int uIndex, int vIndex]
        {
            // The grid is read as [vIndex, uIndex], the same order that GetDisplacedDataValue
            // uses, so callers address the same cell that the renderer reads.
            get { return _displacementMap[vIndex, uIndex]; }
            set
            {
                // Every single write sets the dirty flag and raises a change event. Filling a
                // large grid cell by cell therefore raises one event per cell, and SetRowAt or
                // CopyFrom raise far fewer.
                _displacementMap[vIndex, uIndex] = value;
                IsHeightmapDirty = true;
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update);
            }
        }

        /// <summary>
        /// Provides internal access of the underlying data array
        /// </summary>
        public TXYZ[][] InternalArray { get { return _displacementMap.InternalArray; } }

        /// <summary>
        /// Converts the contained DataSeries into a render surface point series
        /// </summary>
        /// <typeparam name="TPointSeries">A type that must support the IPointSeries3D interface</typeparam>
        /// <returns>An IPointSeries3D</returns>
        public override TPointSeries ToPointSeries<TPointSeries>()
        {
            // Only the free-surface point series interface is accepted. Asking for any other point
            // series type, even a compatible one, throws.
            if (typeof(TPointSeries) != typeof(IFreeSurfacePointSeries3D))
                throw new InvalidOperationException(string.Format("Expected TPointSeries generic constraint to be {0}", typeof(IFreeSurfacePointSeries3D).Name));

            // The point series takes InternalArray once, when it is built. A later CopyFrom swaps
            // the grid, so a point series made earlier keeps reading the old arrays.
            return (TPointSeries)(object)new XyzDisplaceableFreeSurfacePointSeries<TXYZ>(this);
        }

        /// <summary>
        /// Gets the array of row data at the specified zIndex
        /// </summary>
        /// <param name="zIndex">The Row Index, or zIndex</param>
        /// <returns></returns>
        public TXYZ[] GetRowAt(int zIndex)
        {
            // This returns the live row array, not a copy. Writing into it changes the grid
            // without marking the heightmap dirty or raising a change event.
            return _displacementMap.InternalArray[zIndex];
        }

        /// <summary>
        /// Copies the data from the specified GridData(1) into the current DataSeries
        /// </summary>
        /// <param name="gridData"></param>
        public void CopyFrom(GridData<TXYZ> gridData)
        {
            // The swap and the change event happen under SyncRoot, so a reader holding the same
            // lock never sees a new grid before the dirty flag is set.
            lock (SyncRoot)
            {
                Guard.NotNull(gridData, "gridData");
                // The grid is kept by reference, so later edits the caller makes to the same
                // object show through here without any change event.
                _displacementMap = gridData;

                IsHeightmapDirty = true;
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update);
            }
        }

        /// <summary>
        /// Copies the data from the specified 2D array into the current DataSeries
        /// </summary>
        /// <param name="innerArray"></param>
        public void CopyFrom(TXYZ[][] innerArray)
        {
            lock (SyncRoot)
            {
                Guard.NotNull(innerArray, "innerArray");
                // This builds a new grid around the jagged array, taken in place of the current
                // grid under the same lock.
                _displacementMap = new GridData<TXYZ>(innerArray);

                IsHeightmapDirty = true;
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update);
            }
        }

        /// <summary>
        /// Sets the data at the corresponding row
        /// </summary>
        /// <param name="zIndex">The Row Index, or zIndex</param>
        /// <param name="row"></param>
        public void SetRowAt(int zIndex, TXYZ[] row)
        {
            // Only a null row and a negative index are rejected here. Any upper bound on zIndex or
            // on the row length is left to GridData.SetRowAt.
            Guard.NotNull(row, "row");
            Guard.Argument(zIndex, "zIndex").IsGreaterThanOrEqualTo(0);
            _displacementMap.SetRowAt(zIndex, row);
            IsHeightmapDirty = true;
            OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update);
        }

        /// <summary>
        /// Pushes the row into the end of the heightmap
        /// </summary>
        /// <param name="row"></param>
        public void PushRow(TXYZ[] row)
        {
            // Unlike SetRowAt and CopyFrom, this does not check for a null row and does not take
            // SyncRoot.
            _displacementMap.PushRow(row);
            IsHeightmapDirty = true;
            OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update);
        }

        /// <summary>
        /// Calculates a displacment at the specified u,v coord.
        /// </summary>
        /// <param name="uIndex"></param>
        /// <param name="vIndex"></param>
        /// <param name="u"></param>
        /// <param name="v"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        public override void GetDisplacedDataValue(int uIndex, int vIndex, double u, double v, out TXYZ x, out TXYZ y, out TXYZ z)
        {
            // Get data point
            base.GetDisplacedDataValue(uIndex, vIndex, u, v, out x, out y, out z);
            // The displacement grid is read as [vIndex, uIndex], so v picks the row and u the
            // column, matching the point series indexer.
            var pointValue = _displacementMap[vIndex, uIndex];

            // Get displacement, scale and apply
            pointValue = XMath.Mult(pointValue, HeightScaleFactor);
            // The raw value is first scaled by HeightScaleFactor with X arithmetic, then turned
            // into a three-axis offset by the subclass. For example, a value of 2 with a factor of
            // 0.5 reaches GetDataDisplacement as 1.
            TXYZ dispX, dispY, dispZ;
            GetDataDisplacement(pointValue, u, v, out dispX, out dispY, out dispZ);

            // Apply
            x = XMath.Add(x, dispX);
            // The offsets are added to the base position, so a zero displacement leaves the point
            // where the base surface put it.
            y = YMath.Add(y, dispY);
            z = ZMath.Add(z, dispZ);
        }
    }
}
