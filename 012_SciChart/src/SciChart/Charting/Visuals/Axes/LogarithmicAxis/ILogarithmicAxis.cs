namespace SciChart.Charting.Visuals.Axes.LogarithmicAxis
{
    /// <summary>
    /// The <see cref="ILogarithmicAxis"/> is an axis with logarithmic scale, i.e. a Y-Axis which spaces 
    /// its values according to the "power law" - y = x^a
    /// </summary>
    public interface ILogarithmicAxis : IAxis, IAxisCore
    {
        /// <summary>
        /// Gets or sets the Logarithmic base used by the <see cref="ILogarithmicAxis"/>
        /// </summary>
        double LogarithmicBase { get; set; }
        
        /// <summary>
        /// Gets or sets the <see cref="ScientificNotation"/> used by the <see cref="ILogarithmicAxis"/>
        /// </summary>
        ScientificNotation ScientificNotation { get; set; }

        /// <summary>
        /// Gets returns true if axis does not supported coordinate calculator with negative VisibleRange support
        /// </summary>
        bool IsNegativeLogarithmicAxis { get; } 
    }
}
