/*
 * Lets callers give one comparable type for X, Y and Z by passing it as all three type arguments
 * of the three-type grid series.
 */
using System;

namespace SciChart.Charting3D.Model
{
    public class NonUniformGridDataSeries3D<TAllPoints> : NonUniformGridDataSeries3D<TAllPoints, TAllPoints, TAllPoints>
        where TAllPoints : IComparable
    {
        /// <summary>
        /// Sizes and both mapping functions go unchanged to the base constructor.
        /// </summary>
        public NonUniformGridDataSeries3D(int xSize, int zSize, Func<int, TAllPoints> xMapping, Func<int, TAllPoints> zMapping) : base(xSize, zSize, xMapping, zMapping)
        {
        }
    }
}
