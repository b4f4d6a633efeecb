using System;

namespace SciChart.Charting3D.Model
{
    /// <summary>
    /// Defines a representation of 3D data series in 3D scene.
    /// </summary>
    /// <typeparam name="TAllPoints">Type of data points of the series. Same for all three coordinates.</typeparam>
    public class UniformGridDataSeries3D<TAllPoints> : UniformGridDataSeries3D<TAllPoints, TAllPoints, TAllPoints>
        where TAllPoints : IComparable
    {
        /// <summary>
        /// The x and z sizes are passed straight to the three-type base, with the one type used for
        /// the x, y and z values.
        /// </summary>
        public UniformGridDataSeries3D(int xSize, int zSize) : base(xSize, zSize) {}
    }
}
