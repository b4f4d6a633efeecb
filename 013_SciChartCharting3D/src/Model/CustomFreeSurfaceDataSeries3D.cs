/*
 * Builds a free-form 3D surface from user-supplied formulas. For each (u, v) sample, three
 * functions give a radius, a polar angle and an azimuthal angle. Three more functions turn that
 * triple into X, Y and Z. The three-type generic class holds all six delegates and does this work
 * in its GetDataValue override. The single-type subclass only forwards its arguments, using one
 * point type for every axis. Grid counts and u/v ranges go to the base class; by default u runs
 * over 0..2π and v over 0..π.
 */
using System;

namespace SciChart.Charting3D.Model
{
    /// <summary>
    /// Single-type form, for when X, Y and Z share one point type.
    /// </summary>
    public class CustomFreeSurfaceDataSeries3D<TAllPoints> : CustomFreeSurfaceDataSeries3D<TAllPoints, TAllPoints, TAllPoints> where TAllPoints : IComparable
    {
        public CustomFreeSurfaceDataSeries3D(int uCount, int vCount, Func<double, double, double> radialDistanceFunction, 
            Func<double, double, double> azimuthalAngleFunction, Func<double, double, double> polarAngleFunction,
            Func<double, double, double, TAllPoints> xFunction, Func<double, double, double, TAllPoints> yFunction, Func<double, double, double, TAllPoints> zFunction, 
            double uMin = 0, double uMax = 2*Math.PI, double vMin = 0, double vMax = Math.PI)
            : base(uCount, vCount, radialDistanceFunction, azimuthalAngleFunction, polarAngleFunction, xFunction, yFunction, zFunction, uMin, uMax, vMin, vMax)
        {
        }
    }

    public class CustomFreeSurfaceDataSeries3D<TX, TY, TZ> : FreeSurfaceDataSeries3D<TX, TY, TZ> where TX : IComparable where TY : IComparable where TZ : IComparable
    {
        /// <summary>
        /// Each of these maps (u, v) to one spherical coordinate; they are read only in
        /// GetDataValue.
        /// </summary>
        private readonly Func<double, double, double> _radialDistanceFunction;
        private readonly Func<double, double, double> _azimuthalAngleFunction;
        private readonly Func<double, double, double> _polarAngleFunction;

        /// <summary>
        /// Each of these receives (radius, polar angle, azimuthal angle) in that order, which
        /// differs from the order the angle fields are declared in.
        /// </summary>
        private readonly Func<double, double, double, TX> _xFunction;
        private readonly Func<double, double, double, TY> _yFunction;
        private readonly Func<double, double, double, TZ> _zFunction;

        public CustomFreeSurfaceDataSeries3D(int uCount, int vCount, Func<double, double, double> radialDistanceFunction,
            Func<double, double, double> azimuthalAngleFunction, Func<double, double, double> polarAngleFunction,
            Func<double, double, double, TX> xFunction, Func<double, double, double, TY> yFunction, Func<double, double, double, TZ> zFunction,
            double uMin = 0, double uMax = 2 * Math.PI, double vMin = 0, double vMax = Math.PI)
            : base(uCount, vCount, uMin, uMax, vMin, vMax)
        {
            _radialDistanceFunction = radialDistanceFunction;
            _azimuthalAngleFunction = azimuthalAngleFunction;
            _polarAngleFunction = polarAngleFunction;

            _xFunction = xFunction;
            _yFunction = yFunction;
            _zFunction = zFunction;
        }

        public override void GetDataValue(double u, double v, out TX x, out TY y, out TZ z)
        {
            double azimuthalAngleResult, polarAngleResult;
            // All three coordinate functions are evaluated once per call, and their results are
            // shared by the X, Y and Z functions below.
            double rResult = _radialDistanceFunction(u, v);
            polarAngleResult = _polarAngleFunction(u, v);
            azimuthalAngleResult = _azimuthalAngleFunction(u, v);

            // The polar angle is passed before the azimuthal one. For x = r·sin(θ)·cos(φ) with θ
            // polar and φ azimuthal, the function must take θ as its second argument and φ as its
            // third, or the angles swap.
            x = _xFunction(rResult, polarAngleResult, azimuthalAngleResult);
            y = _yFunction(rResult, polarAngleResult, azimuthalAngleResult);
            z = _zFunction(rResult, polarAngleResult, azimuthalAngleResult);
        }
    }
}
