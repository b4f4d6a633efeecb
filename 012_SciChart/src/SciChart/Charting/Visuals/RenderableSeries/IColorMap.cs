using System.Windows.Media;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Defines a ColorMap which is used for ShadedRenderableSeries to map data values to colors
    /// </summary>
    public interface IColorMap
    {
        /// <summary>
        /// Gets the minimum data value the <see cref="IColorMap"/> will map
        /// </summary>
        double Minimum { get; }
        /// <summary>
        /// Gets the maximum data value the <see cref="IColorMap"/> will map
        /// </summary>
        double Maximum { get; }
        /// <summary>
        /// Gets a color for a data value which lies between Minimum and Maximum
        /// </summary>
        /// <param name="value">The value which lies in range this.Minimum to this.Maximum</param>
        /// <returns>The alpha-blended color</returns>
        Color GetColor(double value);
        /// <summary>
        /// Sets the data range to the ColorMap. Note Maximum must be greater than Minimum
        /// </summary>
        /// <param name="minimum">The minimum</param>
        /// <param name="maximum">The maximum</param>
        void SetDataRange(double minimum, double maximum);
    }
}
