namespace SciChart.Charting3D.Model
{
    using System;

    using SciChart.Core.Framework;

    /// <summary>
    /// Defines an <see cref="IDataSeries3D"/> where data in X and Z (or depth) are evenly distributed grid.
    /// </summary>
    /// <seealso cref="SciChart.Core.Framework.ISuspendable" />
    public interface IUniformGridDataSeries3D : IDataSeries3D, ISuspendable
    {
        /// <summary>
        /// Gets or sets the y-coordinate at j, i
        /// </summary>
        /// <paramref name="i">The x index</paramref>
        /// <paramref name="j">The z index</paramref>
        /// <value>
        /// The y-coordinate at j, i
        /// </value>
        IComparable this[int i, int j] { get; set; }

        /// <summary>
        /// Gets the x-coordinate at i
        /// </summary>
        /// <paramref name="i">The x index</paramref>
        /// <returns>The x-coordinate at i</returns>
        IComparable GetX(int i);

        /// <summary>
        /// Gets the z-coordinate at j
        /// </summary>
        /// <paramref name="j">The z index</paramref>
        /// <returns>The z-coordinate at j</returns>
        IComparable GetZ(int j);
    }
}
