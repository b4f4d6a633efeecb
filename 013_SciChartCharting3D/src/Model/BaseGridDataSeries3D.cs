/*
 * Holds the Y values of a grid series as ZSize rows of XSize values, created empty through
 * GridData, and leaves the X and Z position of each cell to the derived GetX and GetZ. Writes
 * through the indexer and Clear take SyncRoot, release it, and then set IsDirty and raise
 * DataSeriesChanged through OnValuesChanged. The three ranges are recomputed on every read: X and
 * Z from GetX and GetZ over every index, and Y from every cell under the lock. The non-generic
 * interface members forward to the typed ones.
 */
using System;
using System.Linq;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;
using SciChart.Data.Numerics.GenericMath;

namespace SciChart.Charting3D.Model
{
    /// <summary>
    /// A grid of Y values over XSize by ZSize cells, indexed [x, z] and held as ZSize rows of XSize
    /// values; where the cells lie on X and Z is up to the derived series.
    /// </summary>
    public abstract class BaseGridDataSeries3D<TX, TY, TZ> : DataSeries3D, IBaseGridDataSeries3D
        where TX : IComparable
        where TY : IComparable
        where TZ : IComparable
    {
        protected static readonly IMath<TX> XMath = GenericMathExt<TX>.Math;
        protected static readonly IMath<TY> YMath = GenericMathExt<TY>.Math;
        protected static readonly IMath<TZ> ZMath = GenericMathExt<TZ>.Math;

        protected BaseGridDataSeries3D(int xSize, int zSize)
        {
            XSize = xSize;
            ZSize = zSize;
            InternalArray = new GridData<TY>(xSize, zSize).InternalArray;
        }

        public int XSize { get; }

        public int ZSize { get; }

        /// <summary>
        /// The rows of Y values, one per Z index.
        /// </summary>
        public TY[][] InternalArray { get; }

        /// <summary>
        /// i is the X index and j the Z index, so the cell is stored at row j, column i: this[2, 5]
        /// reads InternalArray[5][2]. Reads take no lock.
        /// </summary>
        public TY this[int i, int j]
        {
            get { return InternalArray[j][i]; }
            set
            {
                lock (SyncRoot)
                {
                    InternalArray[j][i] = value;
                }
                // Raised after the lock is released, so handlers run without SyncRoot held.
                OnValuesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update);
            }
        }

        IComparable IBaseGridDataSeries3D.this[int i, int j]
        {
            get { return this[i, j]; }
            // A value that is not a TY fails the cast, and the cell is left unchanged.
            set { this[i, j] = (TY)value; }
        }

        public abstract TX GetX(int i);

        public abstract TZ GetZ(int j);

        IComparable IBaseGridDataSeries3D.GetX(int i)
        {
            return GetX(i);
        }

        IComparable IBaseGridDataSeries3D.GetZ(int j)
        {
            return GetZ(j);
        }

        public override IRange XRange
        {
            // Each read calls GetX for every index from 0 to XSize - 1 and takes the smallest and
            // largest; with XSize zero the range is undefined.
            get { return GetRange(Enumerable.Range(0, XSize).Select(GetX)); }
            protected set { throw new NotSupportedException("The XRange of a grid series is worked out from its X values."); }
        }

        public override IRange YRange
        {
            // Scans all XSize × ZSize cells under SyncRoot, and GetRange skips NaN cells, so a
            // grid of only NaN gives an undefined range.
            get { lock (SyncRoot) return GetRange(InternalArray.SelectMany(row => row)); }
            protected set { throw new NotSupportedException("The YRange of a grid series is worked out from its Y values."); }
        }

        public override IRange ZRange
        {
            get { return GetRange(Enumerable.Range(0, ZSize).Select(GetZ)); }
            protected set { throw new NotSupportedException("The ZRange of a grid series is worked out from its Z values."); }
        }

        public override TPointSeries ToPointSeries<TPointSeries>()
        {
            // The cast through object lets the concrete point series meet the generic return type;
            // a TPointSeries that GridPointSeries3D cannot be cast to throws InvalidCastException
            // here.
            return (TPointSeries)(object)new GridPointSeries3D<TX, TY, TZ>(this);
        }

        /// <summary>
        /// Sets every cell back to its default value.
        /// </summary>
        public override void Clear()
        {
            lock (SyncRoot)
            {
                foreach (var row in InternalArray)
                {
                    // Resets each row to default(TY), zero for numeric types, and keeps the grid's
                    // size.
                    Array.Clear(row, 0, row.Length);
                }
            }
            OnValuesChanged(DataSeriesUpdate.DataChanged | DataSeriesUpdate.DataSeriesCleared, DataSeriesAction.Clear);
        }

        /// <summary>
        /// Shared with derived series. It sets IsDirty before raising the change, so a handler
        /// already sees the series as dirty.
        /// </summary>
        protected void OnValuesChanged(DataSeriesUpdate update, DataSeriesAction action)
        {
            IsDirty = true;
            OnDataSeriesChanged(update, action);
        }
    }
}
