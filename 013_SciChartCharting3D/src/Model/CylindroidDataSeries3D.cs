/*
 * Single-type form of the cylindroid series: one point type fills both generic arguments, and grid
 * counts and u/v ranges pass straight to the base.
 */
using System;

namespace SciChart.Charting3D.Model
{
    public class CylindroidDataSeries3D<TAllPoints> : CylindroidDataSeries3D<TAllPoints, TAllPoints> where TAllPoints : IComparable
    {
        public CylindroidDataSeries3D(int uCount, int vCount, double uMin = 0, double uMax = 2 * Math.PI, double vMin = 0, double vMax = Math.PI)
            : base(uCount, vCount, uMin, uMax, vMin, vMax)
        {
        }
    }
}
