namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Defines the behaviour of the colormap's minimum and maximum in a Shaded or Stepped Line Chart
    /// </summary>
    public enum ColorMapRangeMode
    {
        /// <summary>
        /// The colormap minimum and maximum are set Manually
        /// </summary>
        Manual,
        /// <summary>
        /// The colormap minimum and maximum are set Automatically as min/max of data coordinates on Y
        /// </summary>
        Auto,
        /// <summary>
        /// The colormap minimum is set Automatically from data, the maximum is set Manually
        /// </summary>
        AutoMin,
        /// <summary>
        /// The colormap maximum is set Automatically from data, the minimum is set Manually
        /// </summary>
        AutoMax
    }
}
