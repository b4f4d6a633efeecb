namespace SciChart.Charting3D.Model
{
    using System;

    /// <summary>
    /// Defines a PointSeries with heightmaps. Used internally to provide draw data.
    /// </summary>
    public interface IUniformGridPointSeries3D : IPointSeries3D, IDisposable
    {
        /// <summary>
        /// Gets the number of data points in the Z (or depth) direction
        /// </summary>
        /// <value>
        /// The count z.
        /// </value>
        int CountZ { get; }

        /// <summary>
        /// Gets the number of data points in the X direction
        /// </summary>
        /// <value>
        /// The count x.
        /// </value>
        int CountX { get; }

        /// <summary>
        /// An array of y-coordinates
        /// </summary>
        IDoubleDoubleList Values { get; }

        /// <summary>
        /// Gets the x-coordinates in data series space
        /// </summary>
        double GetX(int j);

        /// <summary>
        /// Gets the z-coordinates in data series space
        /// </summary>
        double GetZ(int i);
    }
}
