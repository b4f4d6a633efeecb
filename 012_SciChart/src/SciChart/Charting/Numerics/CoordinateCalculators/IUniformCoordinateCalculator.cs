namespace SciChart.Charting.Numerics.CoordinateCalculators
{
    /// <summary>
    /// Defines a coordinate calculator that calculates the pixel coordinate for a UniformXyDataSeries
    /// </summary>
    public interface IUniformCoordinateCalculator : ICoordinateCalculator<double>
    {
        /// <summary>
        /// Gets the pixel Coordinate for the specified indexed data-value
        /// </summary>
        /// <param name="xIndex">The index</param>
        /// <returns>The screen display coordinate</returns>
        double GetCoordinate(int xIndex);
        /// <summary>
        /// Gets the pixel Coordinate for the specified indexed data-value
        /// </summary>
        /// <param name="indices">The array of indices</param>
        /// <param name="coords">The destination array to write coordinates to</param>
        /// <param name="count">The number of </param>
        /// <param name="offset">The offset in coords to write. Set this to the first VisibleRange index</param>
        void GetCoordinates(int[] indices, double[] coords, int count, double offset = 0.0);
    }
}
