namespace SciChart.Charting.Visuals
{
    // DOC: Defines a Heatmap ZAxis calculation scale. 
    // DOC: Logarithmic implies that the Z-Axis will not be heatmapped linearly and instead will be mapped using a logarithmic color-sacle.
    public enum HeatmapZAxisType
    {
        /// <summary>
        /// NumericAxis is declared first, so it is the default value of this enum.
        /// </summary>
        NumericAxis,

        LogarithmicNumeriAxis
    }
}
