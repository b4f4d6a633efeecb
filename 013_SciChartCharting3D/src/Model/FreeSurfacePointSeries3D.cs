/*
 * Exposes a FreeSurfaceDataSeries3D through the point-series interface so that XYZ values can be
 * read by grid column and row. The index-based getters turn each index into a u or v parameter
 * through the series, then ask it for the displaced value at that cell. The double-valued getter
 * instead samples the undisplaced surface at any u and v. Counts and the dirty flag are read from
 * and written to the wrapped series, while the three offsets are copied as doubles when the
 * wrapper is built.
 */
using System;
using SciChart.Charting3D.Model.DataSeries;
using SciChart.Data.Numerics;
using SciChart.Data.Numerics.GenericMath;
using System.Runtime.CompilerServices;
using System.Runtime;


namespace SciChart.Charting3D.Model
{
    /// <summary>
    /// An IPointSeries3D that wraps an IFreeSurfaceDataSeries3D, allowing a series of
    /// XYZ points to be addressed by column and row
    /// </summary>
    public class FreeSurfacePointSeries3D<TX, TY, TZ> : IFreeSurfacePointSeries3D
                                                        where TX : IComparable
                                                        where TY : IComparable
                                                        where TZ : IComparable
    {
        /// <summary>
        /// Resolved once per closed generic type in the static constructor, so every instance with
        /// the same type arguments shares these converters.
        /// </summary>
        protected static readonly IMath<TX> XMath;
        protected static readonly IMath<TY> YMath;
        protected static readonly IMath<TZ> ZMath;

        private readonly FreeSurfaceDataSeries3D<TX, TY, TZ> _dataSeries;

        static FreeSurfacePointSeries3D()
        {
            XMath = GenericMathExt<TX>.Math;
            YMath = GenericMathExt<TY>.Math;
            ZMath = GenericMathExt<TZ>.Math;
        }

        /// <summary>
        /// The mutex synchronizing access to DataSeries
        /// </summary>
        public object SyncRoot { get; } = new object();

        /// <summary>
        /// The offsets are captured here only; changing them on the series later leaves these
        /// doubles unchanged.
        /// </summary>
        public FreeSurfacePointSeries3D(FreeSurfaceDataSeries3D<TX, TY, TZ> dataSeries)
        {
            _dataSeries = dataSeries;
            
            OffsetXAsDouble = XMath.ToDouble(dataSeries.OffsetX);
            OffsetYAsDouble = YMath.ToDouble(dataSeries.OffsetY);
            OffsetZAsDouble = ZMath.ToDouble(dataSeries.OffsetZ);
        }

        /// <summary>
        /// Disposes the object instance
        /// </summary>
        public void Dispose()
        { }

        /// <summary>
        /// Gets the number of points in the U direction
        /// </summary>
        public int UCount
        {
            get { return _dataSeries.UCount; }
        }

        /// <summary>
        /// Gets the number of points in the V direction
        /// </summary>
        public int VCount
        {
            get { return _dataSeries.VCount; }
        }


        public double OffsetXAsDouble { get; }
        public double OffsetYAsDouble { get; }
        public double OffsetZAsDouble { get; }

        /// <summary>
        /// Each of the three single-axis getters computes a full displaced point and discards two
        /// components, so reading X, Y and Z separately costs three series lookups.
        /// </summary>
        public IComparable GetXValue(int i, int j)
        {
            var u = GetU(i); var v = GetV(j);
            TX x; TY y; TZ z;
            _dataSeries.GetDisplacedDataValue(i, j, u, v, out x, out y, out z);
            return x;
        }

        public IComparable GetYValue(int i, int j)
        {
            var u = GetU(i); var v = GetV(j);
            TX x; TY y; TZ z;
            _dataSeries.GetDisplacedDataValue(i, j, u, v, out x, out y, out z);
            return y;
        }

        public IComparable GetZValue(int i, int j)
        {
            var u = GetU(i); var v = GetV(j);
            TX x; TY y; TZ z;
            _dataSeries.GetDisplacedDataValue(i, j, u, v, out x, out y, out z);
            return z;
        }

        /// <summary>
        /// Takes continuous u and v rather than indices and calls GetDataValue, so no per-cell
        /// displacement is applied, unlike GetValueWithOffsetAsDouble.
        /// </summary>
        public void GetValueAsDouble(double u, double v, out double xAsDouble, out double yAsDouble, out double zAsDouble)
        {
            TX x; TY y; TZ z;
            _dataSeries.GetDataValue(u, v, out x, out y, out z);
            yAsDouble = YMath.ToDouble(y);
            zAsDouble = ZMath.ToDouble(z);
            xAsDouble = XMath.ToDouble(x);
        }

        /// <summary>
        /// Follows the same path as the single-axis getters, but converts all three components from
        /// a single lookup.
        /// </summary>
        public void GetValueWithOffsetAsDouble(int uIndex, int vIndex, out double xAsDouble, out double yAsDouble, out double zAsDouble)
        {
            var u = GetU(uIndex);
            var v = GetV(vIndex);
            TX dataX; TY dataY; TZ dataZ;
            _dataSeries.GetDisplacedDataValue(uIndex, vIndex, u, v, out dataX, out dataY, out dataZ);
            yAsDouble = YMath.ToDouble(dataY);
            zAsDouble = ZMath.ToDouble(dataZ);
            xAsDouble = XMath.ToDouble(dataX);
        }

        public double GetU(int index)
        {
            return _dataSeries.GetU(index);
        }

        public double GetV(int index)
        {
            return _dataSeries.GetV(index);
        }

        /// <summary>
        /// The setter writes through to the wrapped series, so clearing the flag here clears it on
        /// the series itself.
        /// </summary>
        public bool IsDirty
        {
            get { return _dataSeries.IsDirty; }
            set { _dataSeries.IsDirty = value; }
        }
    }
}
