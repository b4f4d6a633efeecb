/*
 * Generates a flat ring as a free surface, where u sweeps the angle around the ring and v sweeps
 * from the inner radius A to the outer radius B. Every point has height zero. Changing either
 * radius marks the series dirty and raises both property and data-series change notifications.
 */
using System;
using System.Linq;
using SciChart.Charting.Model.DataSeries;

namespace SciChart.Charting3D.Model
{
    /// <summary>
    /// A free surface data series describing a flat polar ring between the radii A and B
    /// </summary>
    public class PolarDataSeries3D<TAllPoints> : PolarDataSeries3D<TAllPoints, TAllPoints>
                                            where TAllPoints : IComparable
    {
        public PolarDataSeries3D(int uCount, int vCount, double uMin = 0, double uMax = Math.PI * 2)
            : base(uCount, vCount, uMin, uMax)
        { }
    }

    public class PolarDataSeries3D<TPolar, THeight> : YDisplaceableFreeSurfaceDataSeries<TPolar, THeight, TPolar>
                                                    where TPolar : IComparable
                                                    where THeight : IComparable
    {
        private TPolar _a;
        private TPolar _b;

        /// <summary>
        /// The base receives a v range of 0 to π/2, which GetDataValue relies on to turn v into a
        /// 0-to-1 blend between the two radii.
        /// </summary>
        public PolarDataSeries3D(int uCount, int vCount, double uMin = 0, double uMax = Math.PI*2)
            : base(uCount, vCount, uMin, uMax, 0.0, Math.PI / 2)
        {
            A = XMath.FromDouble(1);
            B = XMath.FromDouble(2);
        }

        public TPolar A
        {
            get { return _a; }

            set
            {
                _a = value;
                IsDirty = true;
                OnPropertyChanged("A");
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Append);
            }
        }


        public TPolar B
        {
            get { return _b; }

            set
            {
                _b = value; 
                IsDirty = true;
                OnPropertyChanged("B");
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Append);
            }
        }

        public override void GetDataValue(double u, double v, out TPolar x, out THeight y, out TPolar z)
        {
            // Since sin(π/2) is 1, the direction is just (cos u, sin u), and the radius is a + (b
            // − a)·blend. For example, A=1, B=2, u=0 and v=π/4 give a blend of 0.5, so x=1.5 and
            // z=0.
            const double vMin = Math.PI / 2;
            var a = XMath.ToDouble(A);
            var b = XMath.ToDouble(B);
            var directionX = Math.Sin(vMin)*Math.Cos(u);
            var blend = v / vMin;
            y = YMath.FromDouble(0.0);
            var directionZ = Math.Sin(vMin) * Math.Sin(u);
            z = XMath.FromDouble(a * directionZ + (b - a) * directionZ * blend);
            x = XMath.FromDouble(a * directionX + (b - a) * directionX * blend);

        }

    }
}
