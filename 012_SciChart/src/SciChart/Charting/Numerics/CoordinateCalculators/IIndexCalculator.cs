namespace SciChart.Charting.Numerics.CoordinateCalculators
{
    /// <summary>
    /// Defines a coordinate calculator for a type that behaves like double
    /// </summary>
    public interface IIndexCalculator 
    {
        /// <summary>
        /// Translates the specified axis value to an index
        /// </summary>
        double GetIndex(double value);

        /// <summary>
        /// Translates the specified index to a axis value. This is the opposite of GetIndex
        /// </summary>
        double GetValue(double index);
    }
}
