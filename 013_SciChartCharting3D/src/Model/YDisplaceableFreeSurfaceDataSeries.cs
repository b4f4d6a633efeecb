using System;
using System.Linq;

using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

namespace SciChart.Charting3D.Model
{
    /// <summary>
    /// Represents a Data-Series which height can be offset in the Y-Direction. i.e. a bumpy 3D map using a Height-Map for displacement
    /// </summary>
    public abstract class YDisplaceableFreeSurfaceDataSeries<TX, TY, TZ> : FreeSurfaceDataSeries3D<TX, TY, TZ>
        where TX: IComparable where TY : IComparable where TZ : IComparable
    {
        /// <summary>
        /// Replaced wholesale by CopyFrom, so readers must not cache this reference across calls
        /// that may swap it.
        /// </summary>
        private GridData<TY> _displacementMap;

        /// <summary>
        /// Creates an instance of the <see cref="YDisplaceableFreeSurfaceDataSeries{TX,TY,TZ}"/> class
        /// </summary>
        /// <param name="uCount">The number of points in the Data-Series on the U-Axis</param>
        /// <param name="vCount">The number of points in the Data-Series on the V-Axis</param>
        /// <param name="uMin">The minimum coordinate on the U axis</param>
        /// <param name="uMax">The maximum coordinate on the U axis</param>
        /// <param name="vMin">The minimum coordinate on the V axis</param>
        /// <param name="vMax">The maximum coordinate on the V axis</param>
        protected YDisplaceableFreeSurfaceDataSeries(int uCount, int vCount, double uMin, double uMax, double vMin, double vMax)
            : base(uCount, vCount, uMin, uMax, vMin, vMax)
        {
            // The map is sized from the same U and V counts as the surface, so every grid point
            // has a displacement slot from construction onwards.
            _displacementMap = new GridData<TY>(uCount, vCount);
        }

        /// <summary>
        /// Gets or sets the Y displacement value for the specified Index
        /// </summary>
        /// <param name="uIndex">The index in U</param>
        /// <param name="vIndex">The index in V</param>
        /// <returns>The Y displacement at the specified index</returns>
        public TY this[int uIndex, int vIndex]
        {
            get { return _displacementMap[vIndex, uIndex]; }
            set
            {
                _displacementMap[vIndex, uIndex] = value;

                // Each mutator sets the dirty flag before raising the change event, so handlers of
                // the event already see the heightmap marked for rebuild.
                IsHeightmapDirty = true;
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Append);
            }
        }

        /// <summary>
        /// For internal use, gets the internal array. THIS BREAKS ENCAPSULATION.
        /// </summary>
        public TY[][] InternalArray
        {
            // Returns the live jagged array, not a copy; writes through it skip the dirty flag and
            // the change event.
            get { return _displacementMap.InternalArray; }
        }

        /// <summary>
        /// Converts this data-series into a <see cref="IFreeSurfacePointSeries3D"/>. Used internally by the Renderer pass for Analysis and Rendering
        /// </summary>
        /// <returns>A <see cref="IFreeSurfacePointSeries3D"/> or inherited type containing a version of this Data-Series in Screen Coordinates</returns>
        public override TPointSeries ToPointSeries<TPointSeries>()
        {
            // Only the exact interface type is accepted; asking for a derived or concrete
            // point-series type throws even if it would be assignable.
            if (typeof(TPointSeries) != typeof(IFreeSurfacePointSeries3D))
                throw new InvalidOperationException(string.Format("Expected TPointSeries generic constraint to be {0}",
                    typeof(IFreeSurfacePointSeries3D).Name));

            // The double cast through object is needed because the compiler cannot convert
            // directly to an open generic type parameter.
            return (TPointSeries)(object)new YDisplaceableFreeSurfacePointSeries<TX, TY, TZ>(this);
        }

        /// <summary>
        /// Gets the arrays of heightmap values for the z index (used internally to rebuild meshes)
        /// </summary>
        public TY[] GetRowAt(int zIndex)
        {
            // Returns the live row array, so edits to it bypass the dirty flag and change
            // notification.
            return _displacementMap.InternalArray[zIndex];
        }

        /// <summary>
        /// Copies the Z, Y Heightmap values from a 2d array passed in.
        /// Remember these are arranged <paramref name="gridData" />[zCount][yCount], with Z at the first index
        /// and Y at the 2 index
        /// </summary>
        /// <param name="gridData">The heightmap values to copy from</param>
        public void CopyFrom(GridData<TY> gridData)
        {
            // Swapping the map under SyncRoot keeps a concurrent reader from seeing the new map
            // before the dirty flag is set.
            lock (SyncRoot)
            {
                gridData.ThrowWhenNull(nameof(gridData));
                // The passed grid is stored by reference, so later changes the caller makes to it
                // alter this series without raising a change event.
                _displacementMap = gridData;
                IsHeightmapDirty = true;
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Append);
            }
        }

        /// <summary>
        /// Copies the Z, Y Heightmap values from a 2d array passed in.
        /// Remember these are arranged <paramref name="innerArray"/>[zCount][yCount], with Z at the first index
        /// and Y at the 2 index
        /// </summary>
        /// <param name="innerArray">The heightmap values to copy from</param>
        public void CopyFrom(TY[][] innerArray)
        {
            lock (SyncRoot)
            {
                innerArray.ThrowWhenNull(nameof(innerArray));
                // Whether the jagged array is copied or wrapped depends on GridData; its row
                // counts are not checked against UCount and VCount here.
                _displacementMap = new GridData<TY>(innerArray);
                IsHeightmapDirty = true;
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Append);
            }
        }

        /// <summary>
        /// Allows the row at the specified z-index to be set
        /// </summary>
        /// <param name="zIndex">The Z-Index in the heightmap</param>
        /// <param name="row">The values in Y</param>
        public void SetRowAt(int zIndex, TY[] row)
        {
            row.ThrowWhenNull(nameof(row));
            row.ThrowWhenNull(nameof(row));
            // Only a lower bound of zero is asserted; an index past the last row is left to
            // GridData to reject.
            zIndex.ThrowWhenNull(nameof(zIndex)).IsGreaterThanOrEqualTo(0);

            // Unlike CopyFrom this runs without taking SyncRoot.
            _displacementMap.SetRowAt(zIndex, row);
            IsHeightmapDirty = true;
            OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Append);
        }

        /// <summary> 
        /// Adds a row of Y displacement values for the current 'Z' index of the Heightmap and increments the CurrentZIndex
        /// </summary>
        /// <param name="row">A row of values, length of the V Count</param>
        public void PushRow(TY[] row)
        {
            // The row is not null- or length-checked here; PushRow relies on GridData to validate
            // and to advance the current row index.
            _displacementMap.PushRow(row);
            IsHeightmapDirty = true;
            OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Append);
        }

        /// <summary>
        /// A method to return the data value, offsetting it by the Y heights specified in the data-series 
        /// </summary>
        public override void GetDisplacedDataValue(int uIndex, int vIndex, double u, double v, out TX x, out TY y, out TZ z)
        {
            base.GetDisplacedDataValue(uIndex, vIndex, u, v, out x, out y, out z);

            // Indices are swapped here because the map is stored row-major by V: the first index
            // is the row (V), the second the column (U).
            var displacement = _displacementMap[vIndex, uIndex];
            // The raw displacement is scaled before adding, e.g. a displacement of 2 with
            // HeightScaleFactor 0.5 raises y by 1.
            displacement = YMath.Mult(displacement, HeightScaleFactor);

            y = YMath.Add(y, displacement);
        }
    }
}
