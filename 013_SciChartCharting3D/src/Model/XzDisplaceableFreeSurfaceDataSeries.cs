using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting3D.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

namespace SciChart.Charting3D.Model
{
    /// <summary>
    /// Defines a vertically displaceable Heightmap, where the X,Z values are displaced by some value
    /// </summary>
    /// <typeparam name="TXZ">The type of X, Z values</typeparam>
    /// <typeparam name="TY">The type of Y values. Because Y is fixed, it can be a different type from X, Z</typeparam>
    public abstract class XzDisplaceableFreeSurfaceDataSeries<TXZ, TY> : FreeSurfaceDataSeries3D<TXZ, TY, TXZ> where TXZ : IComparable where TY : IComparable
    {
        /// <summary>
        /// Grid of per-point displacement values. CopyFrom replaces the whole grid rather than
        /// copying into it, so nothing may cache this reference across calls.
        /// </summary>
        private GridData<TXZ> _displacementMap;
        /// <summary>
        /// When overridded in derived class, should return the displacement vertex at the passed dataValue, u, v
        /// </summary>
        /// <param name="dataValue"></param>
        /// <param name="u"></param>
        /// <param name="v"></param>
        /// <param name="x"></param>
        /// <param name="z"></param>
        public abstract void GetDataDisplacement(TXZ dataValue, double u, double v, out TXZ x, out TXZ z);

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="uCount"></param>
        /// <param name="vCount"></param>
        /// <param name="uMin"></param>
        /// <param name="uMax"></param>
        /// <param name="vMin"></param>
        /// <param name="vMax"></param>
        protected XzDisplaceableFreeSurfaceDataSeries(int uCount, int vCount, double uMin, double uMax, double vMin, double vMax)
            : base(uCount, vCount, uMin, uMax, vMin, vMax)
        {
            // The grid starts with the same u and v counts as the base surface. Row pushes or a
            // CopyFrom can change its size later, and nothing here checks it again.
            _displacementMap = new GridData<TXZ>(uCount, vCount);
        }

        /// <summary>
        /// Gets or sets the horizontal displacement value at vIndex or uIndex
        /// </summary>
        /// <param name="uIndex">Index in the 'u' direction</param>
        /// <param name="vIndex">Index in the 'v' direction</param>
        public TXZ this[int uIndex, int vIndex]
        {
            // The grid is read as [vIndex, uIndex], the same order that GetDisplacedDataValue
            // uses.
            get { return _displacementMap[vIndex, uIndex]; }
            set
            {
                // Every single write marks the heightmap dirty and raises a change event, so
                // setting values cell by cell costs one event per cell.
                _displacementMap[vIndex, uIndex] = value;
                IsHeightmapDirty = true;
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update);
            }
        }

        /// <summary>
        /// Provides internal access of the underlying data array
        /// </summary>
        public TXZ[][] InternalArray { get { return _displacementMap.InternalArray; } }

        /// <summary>
        /// Converts the contained DataSeries into a render surface point series
        /// </summary>
        /// <typeparam name="TPointSeries">A type that must support the IPointSeries3D interface</typeparam>
        /// <returns>An IPointSeries3D</returns>
        public override TPointSeries ToPointSeries<TPointSeries>()
        {
            // Only the free-surface point series interface is accepted. Any other requested type
            // throws.
            if (typeof(TPointSeries) != typeof(IFreeSurfacePointSeries3D))
                throw new InvalidOperationException(string.Format("Expected TPointSeries generic constraint to be {0}", typeof(IFreeSurfacePointSeries3D).Name));

            // The point series takes InternalArray once, when it is built. A later CopyFrom leaves
            // an earlier point series reading the old arrays.
            return (TPointSeries)(object)new XzDisplaceableFreeSurfacePointSeries<TXZ, TY>(this);
        }

        /// <summary>
        /// Gets the array of row data at the specified zIndex
        /// </summary>
        /// <param name="zIndex">The Row Index, or zIndex</param>
        /// <returns></returns>
        public TXZ[] GetRowAt(int zIndex)
        {
            // This returns the live row array. Editing it bypasses the dirty flag and the change
            // event.
            return _displacementMap.InternalArray[zIndex];
        }

        /// <summary>
        /// Copies the data from the specified GridData(1) into the current DataSeries 
        /// </summary>
        /// <param name="gridData"></param>
        public void CopyFrom(GridData<TXZ> gridData)
        {
            // The swap and the change event happen under SyncRoot, so a locked reader never sees
            // the new grid before the dirty flag is set.
            lock (SyncRoot)
            {
                Guard.NotNull(gridData, "gridData");
                // The grid is kept by reference, so the caller's later edits to it show through
                // here without an event.
                _displacementMap = gridData;

                IsHeightmapDirty = true;
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update);
            }
        }

        /// <summary>
        /// Copies the data from the specified 2D array into the current DataSeries
        /// </summary>
        /// <param name="innerArray"></param>
        public void CopyFrom(TXZ[][] innerArray)
        {
            lock (SyncRoot)
            {
                Guard.NotNull(innerArray, "innerArray");
                // This builds a new grid around the jagged array, taken in place of the current
                // grid under the same lock.
                _displacementMap = new GridData<TXZ>(innerArray);

                IsHeightmapDirty = true;
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update);
            }
        }

        /// <summary>
        /// Sets the data at the corresponding row
        /// </summary>
        /// <param name="zIndex">The Row Index, or zIndex</param>
        /// <param name="row"></param>
        public void SetRowAt(int zIndex, TXZ[] row)
        {
            // Only a null row and a negative index are rejected here. Upper bounds are left to
            // GridData.SetRowAt.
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
        public void PushRow(TXZ[] row)
        {
            // Unlike SetRowAt and CopyFrom, this does not check for a null row and does not take
            // SyncRoot.
            _displacementMap.PushRow(row);
            IsHeightmapDirty = true;
            OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update);
        }

        /// <summary>
        /// Calculates a displacment at the specified u,v coord
        /// </summary>
        /// <param name="uIndex"></param>
        /// <param name="vIndex"></param>
        /// <param name="u"></param>
        /// <param name="v"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        public override void GetDisplacedDataValue(int uIndex, int vIndex, double u, double v, out TXZ x, out TY y, out TXZ z)
        {
            // Get data point
            base.GetDisplacedDataValue(uIndex, vIndex, u, v, out x, out y, out z);
            // The grid is read as [vIndex, uIndex], so v picks the row and u the column.
            var pointValue = _displacementMap[vIndex, uIndex];

            // Get displacement, scale and apply
            pointValue = XMath.Mult(pointValue, HeightScaleFactor);
            // The value is scaled by HeightScaleFactor before displacement. For example, a value
            // of 4 with a factor of 0.25 reaches GetDataDisplacement as 1. Only X and Z receive an
            // offset, and Y stays as the base gave it, which is why TY may be a different type.
            TXZ dispX, dispZ;
            GetDataDisplacement(pointValue, u, v, out dispX, out dispZ);

            // Apply
            x = XMath.Add(x, dispX);
            // The offsets are added, so a zero displacement keeps the base position on both axes.
            z = ZMath.Add(z, dispZ);
        }
    }
}
