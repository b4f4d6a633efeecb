using System;
using SciChart.Charting.Model.DataSeries;

namespace SciChart.Charting3D.Model
{
    /// <summary>
    /// A number of points in UV space which are mapped onto the surface of an ellipsoid
    /// </summary>
    public class EllipsoidDataSeries3D<TXYZ> : XyzDisplaceableFreeSurfaceDataSeries<TXYZ> where TXYZ : IComparable
    {
        private TXYZ _a;
        private TXYZ _b;
        private TXYZ _c;

        /// <summary>
        /// Constructs the <see cref="EllipsoidDataSeries3D{TXYZ}"/>
        /// </summary>
        /// <param name="uCount">Count of U values</param>
        /// <param name="vCount">Count of V values</param>
        /// <param name="uMin">Minimum value of U</param>
        /// <param name="uMax">Maximum value of U</param>
        /// <param name="vMin">Minimum value of V</param>
        /// <param name="vMax">Maximum value of V</param>
        public EllipsoidDataSeries3D(int uCount, int vCount, double uMin = 0, double uMax = 2 * Math.PI, double vMin = 0, double vMax = Math.PI) : base(uCount, vCount, uMin, uMax, vMin, vMax)
        {
            // B and C are built through YMath and ZMath, even though all three radii share the
            // type TXYZ.
            A = XMath.FromDouble(1);
            B = YMath.FromDouble(1);
            C = ZMath.FromDouble(1);
        }

        /// <summary>
        /// Length along X axis
        /// </summary>
        public TXYZ A
        {
            get => _a;
            set
            {
                // Setting any radius marks the series dirty and asks for a redraw. Batched changes
                // therefore trigger one update per property.
                _a = value; 
                IsDirty = true;
                OnPropertyChanged(nameof(A));
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update);
            }
        }


        /// <summary>
        /// Length along Y axis
        /// </summary>
        public TXYZ B
        {
            get => _b;
            set
            {
                _b = value; 
                IsDirty = true;
                OnPropertyChanged(nameof(B));
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update);
            }
        }


        /// <summary>
        /// Length along Z axis
        /// </summary>
        public TXYZ C
        {
            get => _c;
            set
            {
                _c = value; 
                IsDirty = true;
                OnPropertyChanged(nameof(C));
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update);
            }
        }

        /// <summary>
        /// Converts Parametric V, U to X, Y, Z data values
        /// </summary>
        /// <param name="u">The value of u</param>
        /// <param name="v">The value of v</param>
        /// <param name="x">The value of x</param>
        /// <param name="y">The value of y</param>
        /// <param name="z">The value of z</param>
        public override void GetDataValue(double u, double v, out TXYZ x, out TXYZ y, out TXYZ z) 
        {
            // This is the standard ellipsoid parametrization, with v as the polar angle from +Y.
            // For example, at u = 0 and v = PI / 2 the point is (A, 0, 0).
            x = XMath.FromDouble(XMath.ToDouble(A) * Math.Sin(v) * Math.Cos(u));
            // At v = 0 and at v = PI, sin(v) is 0, so X and Z collapse to the axis. Every u value
            // then maps to the same pole point.
            y = YMath.FromDouble(YMath.ToDouble(B) * Math.Cos(v));
            z = ZMath.FromDouble(ZMath.ToDouble(C) * Math.Sin(v) * Math.Sin(u));
        }

        /// <summary>
        /// Converts Parametric V, U and DataValue to X, Y, Z data displacements
        /// </summary>
        /// <param name="dataValue">The data value at that position</param>
        /// <param name="u">The value of u</param>
        /// <param name="v">The value of v</param>
        /// <param name="x">The value of X displacement</param>
        /// <param name="y">The value of Y displacement</param>
        /// <param name="z">The value of Z displacement</param>
        public override void GetDataDisplacement(TXYZ dataValue, double u, double v, out TXYZ x, out TXYZ y, out TXYZ z)
        {
            // The displacement is the data value times the unit direction from the centre, which
            // pushes the point outward along that direction. A negative value pulls the point
            // inward.
            x = XMath.FromDouble(XMath.ToDouble(dataValue) * Math.Sin(v) * Math.Cos(u));
            // At the poles only Y receives an offset, so bulges there move along the Y axis.
            y = YMath.FromDouble(YMath.ToDouble(dataValue) * Math.Cos(v));
            z = ZMath.FromDouble(ZMath.ToDouble(dataValue) * Math.Sin(v) * Math.Sin(u));
        }
    }
}
