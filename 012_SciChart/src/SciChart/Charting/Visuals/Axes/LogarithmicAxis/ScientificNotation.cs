namespace SciChart.Charting.Visuals.Axes.LogarithmicAxis
{
    /// <summary>
    /// Enum describing Scientific notation of numerical label's units
    /// </summary>
    public enum ScientificNotation
    {
        /// <summary>
        /// No letters indicate the units. The numbers are fully displayed, e.g. 1,000,000
        /// </summary>
        None,

        /// <summary>
        /// Letters indicate units. Normalized to 1-2-3, e.g. 1M
        /// </summary>
        Normalized,

        /// <summary>
        /// Letters indicate units. Normalized to whole numbers, e.g. 10K, 100K, 1M.
        /// </summary>
        Log
    }
}
