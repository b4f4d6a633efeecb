using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Framework;
using SciChart.Data.Model;
using SciChart.Data.Numerics.GenericMath;

namespace SciChart.Charting3D.Model
{
    /// <summary>
    /// The base class for SurfaceDataSeries3D instances
    /// </summary>
    public abstract class FreeSurfaceDataSeries3D<TX, TY, TZ> : HeightmapBasedDataSeries3D, IFreeSurfaceDataSeries3D
        where TX : IComparable
        where TY : IComparable
        where TZ : IComparable
    {
        /// <summary>
        /// The X-Type Math Provider
        /// </summary>
        protected static readonly IMath<TX> XMath = GenericMathExt<TX>.Math;

        /// <summary>
        /// The Y-Type Math Provider
        /// </summary>
        protected static readonly IMath<TY> YMath = GenericMathExt<TY>.Math;

        /// <summary>
        /// The Z-Type Math Provider
        /// </summary>
        protected static readonly IMath<TZ> ZMath = GenericMathExt<TZ>.Math;

        /// <summary>
        /// Offset in the X direction for all points in this series. Used internally to center the data.
        /// </summary>
        protected TX _offsetX = XMath.ZeroValue;

        /// <summary>
        /// Offset in the Y direction for all points in this series. Used internally to center the data.
        /// </summary>
        protected TY _offsetY = YMath.ZeroValue;

        /// <summary>
        /// Offset in the Z direction for all points in this series. Used internally to center the data.
        /// </summary>
        protected TZ _offsetZ = ZMath.ZeroValue;

        /// <summary>
        /// The grid size is fixed at construction. Each count must be at least 2 for GetU/GetV to
        /// give finite spacing.
        /// </summary>
        protected readonly int _uCount;
        protected readonly int _vCount;
        /// <summary>
        /// These are the U/V parameter bounds sampled by GetU/GetV, not axis ranges.
        /// </summary>
        protected double _uMin;
        protected double _uMax;
        protected double _vMin;
        protected double _vMax;

        // Cache
        protected IRange _xRange;
        protected IRange _yRange;
        protected IRange _zRange;
        
        protected FreeSurfaceDataSeries3D(int uCount, int vCount, double uMin, double uMax, double vMin, double vMax)
        {
            _uCount = uCount;
            _vCount = vCount;
            _uMin = uMin;
            _uMax = uMax;
            _vMin = vMin;
            _vMax = vMax;
        }

        /// <summary>
        /// Gets or sets X-Axis Offset. Used internally to center data.
        /// </summary>
        public TX OffsetX
        {
            get { return _offsetX; }
            set
            {
                _offsetX = value;
                // Marking the series dirty is expected to clear the cached ranges through the
                // dirty overrides, so the next range read includes the new offset.
                IsDirty = true;

                // Notifications are raised only after the field and dirty flag are set, so
                // handlers read the new state.
                OnPropertyChanged("OffsetX");
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update);
            }
        }


        /// <summary>
        /// Gets or sets y-Axis Offset. Used internally to center data.
        /// </summary>
        public TY OffsetY
        {
            get { return _offsetY; }
            set
            {
                _offsetY = value;
                IsDirty = true;

                OnPropertyChanged("OffsetY");
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update);
            }
        }


        /// <summary>
        /// Gets or sets z-Axis Offset. Used internally to center data.
        /// </summary>
        public TZ OffsetZ
        {
            get { return _offsetZ; }
            set
            {
                _offsetZ = value;
                IsDirty = true;

                OnPropertyChanged("OffsetZ");
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update);
            }
        }


        /// <summary>
        /// Gets a <see cref="bool"/> indicating if the underlying datasource has changed since last update
        /// </summary>
        public override bool IsHeightmapDirty
        {
            get
            {
                return base.IsHeightmapDirty;
            }

            set
            {
                base.IsHeightmapDirty = value;
                // Only a true value clears the caches. Setting false after a redraw keeps the
                // ranges computed so far.
                if (value)
                {
                    _xRange = null;
                    _yRange = null;
                    _zRange = null;
                }
            }
        }


        /// <summary>
        /// Gets a <see cref="bool"/> indicating if the underlying datasource has changed since last update
        /// </summary>
        public override bool IsMeshDirty
        {
            get
            {
                return base.IsMeshDirty;
            }

            set
            {
                base.IsMeshDirty = value;
                // Same rule as IsHeightmapDirty: a mesh change makes the cached ranges stale.
                if (value)
                {
                    _xRange = null;
                    _yRange = null;
                    _zRange = null;
                }
            }
        }

        public int UCount
        {
            get { return _uCount; }
        }

        public int VCount
        {
            get { return _vCount; }
        }

        public override IRange XRange
        {
            get
            {
                lock (SyncRoot)
                {
                    // A null cache is the only recompute signal. CalculateRanges fills all three
                    // ranges together, and it runs inside SyncRoot so readers on other threads
                    // never see a half-built set.
                    if (_xRange == null) this.CalculateRanges();
                    // A fresh copy is returned so callers can't change the cached range.
                    return RangeFactory.NewRange(_xRange.GetType(), _xRange.Min, _xRange.Max);
                }
            }

            // Ranges are always derived from the sampled surface, so assigning one directly is
            // rejected.
            protected set { throw new NotSupportedException("Setting of XRange is not supported on SurfaceDataSeries3D. Instead, change radial, UV user functions."); }
        }

        public override IRange YRange
        {
            get
            {
                lock (SyncRoot)
                {
                    if (_yRange == null) this.CalculateRanges();
                    return RangeFactory.NewRange(_yRange.GetType(), _yRange.Min, _yRange.Max);
                }
            }

            protected set { throw new NotSupportedException("Setting of YRange is not supported on SurfaceDataSeries3D. Instead, change radial, UV user functions."); }
        }

        public override IRange ZRange
        {
            get
            {
                lock (SyncRoot)
                {
                    if (_zRange == null) this.CalculateRanges();
                    return RangeFactory.NewRange(_zRange.GetType(), _zRange.Min, _zRange.Max);
                }
            }

            protected set { throw new NotSupportedException("Setting of ZRange is not supported on SurfaceDataSeries3D. Instead, change radial, UV user functions."); }
        }

        public override TPointSeries ToPointSeries<TPointSeries>()
        {
            // Only the exact interface type is accepted; a concrete or derived type argument
            // throws even if the cast would succeed.
            if (typeof(TPointSeries) != typeof (IFreeSurfacePointSeries3D))
                throw new InvalidOperationException(string.Format("Expected TPointSeries generic constraint to be {0}", typeof (IFreeSurfacePointSeries3D).Name));

            // The double cast through object is needed because the compiler can't convert to an
            // open generic parameter directly.
            return (TPointSeries)(object)new FreeSurfacePointSeries3D<TX, TY, TZ>(this);
        }

        /// <summary>
        /// Clears all the points on the <see cref="DataSeries{TX,TY,TZ}"/>
        /// </summary>
        public override void Clear()
        {
            // This series holds no stored points, so clearing means only invalidating state; the
            // surface is rebuilt from the functions on the next read.
            IsDirty = true;
            _xRange = null;
            _yRange = null;
            _zRange = null;
        }

        /// <summary>
        /// Gets the datapoint at the given U,V coordinates, where U and V are double-precision floating point values from 0 up to
        /// UCount and VCount respectively
        /// </summary>
        public virtual void GetDisplacedDataValue(int uIndex, int vIndex, double u, double v, out TX x, out TY y, out TZ z)
        {
            // Offsets are added after evaluating the user functions, so GetDataValue stays free of
            // centring.
            GetDataValue(u, v, out x, out y, out z);

            x = XMath.Add(x, OffsetX);
            y = YMath.Add(y, OffsetY);
            z = ZMath.Add(z, OffsetZ);
        }

        /// <summary>
        /// When implemented in a derrived <see cref="FreeSurfaceDataSeries3D{TX,TY,TZ}"/> gets the value at the given U,V coordinates, using the user-provided X ,Y and Z functions
        /// </summary>
        public abstract void GetDataValue(double u, double v, out TX x, out TY y, out TZ z);

        /// <summary>
        /// U coordiante in absolute U/V space at the specific index
        /// </summary>
        public double GetU(int index)
        {
            // Spacing assumes UCount >= 2; index 0 maps to _uMin and index UCount-1 to _uMax. For
            // example, uMin 0, uMax 10 and UCount 5 give a step of 2.5, so index 3 maps to 7.5.
            return _uMin + ((_uMax - _uMin) / (UCount - 1)) * index;
        }

        /// <summary>
        /// V coordiante in absolute U/V space at the specific index
        /// </summary>
        public double GetV(int index)
        {
            // Same grid rule for V: VCount must be at least 2, and the last index lands exactly on
            // _vMax. For example, vMin -1, vMax 1 and VCount 3 give -1, 0 and 1.
            return _vMin + ((_vMax - _vMin) / (VCount - 1)) * index;
        }

        /// <summary>
        /// Calculates X,Y,Z <see cref="XRange"/>, <see cref="YRange"/> and <see cref="ZRange"/> for this SurfaceDataSeries3D instance
        /// </summary>
        protected void CalculateRanges()
        {
            // Min starts at the type's MaxValue and max at its MinValue so the first sample
            // replaces both. If UCount or VCount is 0, the loops never run and each range comes
            // out inverted (MaxValue..MinValue).
            TX min = XMath.MaxValue;
            TX max = XMath.MinValue;
            TY minY = YMath.MaxValue;
            TY maxY = YMath.MinValue;
            TZ minZ = ZMath.MaxValue;
            TZ maxZ = ZMath.MinValue;

            for (int i = 0; i < UCount; i++)
            {
                var u = GetU(i);
                for (int j = 0; j < VCount; j++)
                {
                    var v = GetV(j);
                    TX xValue;
                    TY yValue;
                    TZ zValue;
                    // Ranges are taken over the displaced values, so they already include the
                    // current offsets. This is why changing an offset must clear the cached
                    // ranges.
                    GetDisplacedDataValue(i, j, u, v, out xValue, out yValue, out zValue);

                    min = XMath.Min(min, xValue);
                    max = XMath.Max(max, xValue);

                    minY = YMath.Min(minY, yValue);
                    maxY = YMath.Max(maxY, yValue);

                    minZ = ZMath.Min(minZ, zValue);
                    maxZ = ZMath.Max(maxZ, zValue);
                }
            }

            _xRange = RangeFactory.NewRange(min, max);
            _yRange = RangeFactory.NewRange(minY, maxY);
            _zRange = RangeFactory.NewRange(minZ, maxZ);
        }

        /// <summary>
        /// Direct access to the cached ranges, which avoids calculating them when accessed from another thread
        /// </summary>
        internal IRange CachedXRange
        {
            // This can return null when the ranges haven't been computed yet or were just
            // invalidated; it never triggers a calculation.
            get { return _xRange; }
        }

        internal IRange CachedYRange
        {
            get { return _yRange; }
        }

        internal IRange CachedZRange
        {
            get { return _zRange; }
        }
    }
}
