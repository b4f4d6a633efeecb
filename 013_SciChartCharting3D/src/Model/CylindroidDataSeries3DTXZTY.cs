using System;
using SciChart.Charting.Model.DataSeries;

namespace SciChart.Charting3D.Model
{
    /// <summary>
    /// A number of points in UV space which are mapped onto the surface of a cylindroid
    /// </summary>
    public class CylindroidDataSeries3D<TXZ, TY> : XzDisplaceableFreeSurfaceDataSeries<TXZ, TY>
        where TXZ : IComparable
        where TY : IComparable
    {
        private TXZ _a;
        private TXZ _b;
        private TY _h;

        /// <summary>
        /// Constructs the <see cref="CylindroidDataSeries3D{TXZ,TY}"/>
        /// </summary>
        /// <param name="uCount">Count of U values</param>
        /// <param name="vCount">Count of V values</param>
        /// <param name="uMin">Minimum value of U</param>
        /// <param name="uMax">Maximum value of U</param>
        /// <param name="vMin">Minimum value of V</param>
        /// <param name="vMax">Maximum value of V</param>
        public CylindroidDataSeries3D(int uCount, int vCount, double uMin = 0, double uMax = 2 * Math.PI, double vMin = 0, double vMax = Math.PI) : base(uCount, vCount, uMin, uMax, vMin, vMax)
        {
            // The defaults go through the setters, so construction raises the property and
            // data-changed notifications three times.
            A = XMath.FromDouble(1);
            B = ZMath.FromDouble(1);
            H = YMath.FromDouble(1);
        }

        /// <summary>
        /// Zx Plane.
        /// Defines the length along X-axis
        /// </summary>
        public TXZ A
        {
            get => _a;
            set
            {
                // Every assignment raises both notifications, even when the value is unchanged, so
                // each set causes a redraw.
                _a = value; 
                IsDirty = true;
                OnPropertyChanged(nameof(A));
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update);
            }
        }


        /// <summary>
        /// Zx Plane.
        /// Defines the length along Z-axis
        /// </summary>
        public TXZ B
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
        /// Height along Y axis
        /// </summary>
        public TY H
        {
            get => _h;
            set
            {
                _h = value; 
                IsDirty = true;
                OnPropertyChanged(nameof(H));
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
        public override void GetDataValue(double u, double v, out TXZ x, out TY y, out TXZ z) 
        {
            // Math.Sin(Math.PI / 2) is 1, so the section in the ZX plane does not vary with v. For
            // example, with A = 2 and u = 0 this gives x = 2, and at u = PI it gives x = -2.
            x = XMath.FromDouble(XMath.ToDouble(A) * Math.Sin(Math.PI / 2) * Math.Cos(u));
            // Height runs from +H at v = 0 to -H at v = PI. With the default H = 1 and v range, y
            // covers -1 to 1.
            y = YMath.FromDouble(YMath.ToDouble(H) * Math.Cos(v));
            z = ZMath.FromDouble(ZMath.ToDouble(B) * Math.Sin(Math.PI / 2) * Math.Sin(u));
        }

        /// <summary>
        /// Converts Parametric V, U and DataValue to X, Z data displacements
        /// </summary>
        /// <param name="dataValue">The data value at that position</param>
        /// <param name="u">The value of u</param>
        /// <param name="v">The value of v</param>
        /// <param name="x">The value of X displacement</param>
        /// <param name="z">The value of Z displacement</param>
        public override void GetDataDisplacement(TXZ dataValue, double u, double v, out TXZ x, out TXZ z)
        {
            // The offset is radial in the ZX plane only and also ignores v. A data value of 0
            // leaves the point where GetDataValue put it.
            x = XMath.FromDouble(XMath.ToDouble(dataValue) * Math.Sin(Math.PI / 2) * Math.Cos(u));
            // The same data value is used for X and Z, so the bulge is circular even when A and B
            // differ.
            z = ZMath.FromDouble(ZMath.ToDouble(dataValue) * Math.Sin(Math.PI / 2) * Math.Sin(u));
        }
    }
}
