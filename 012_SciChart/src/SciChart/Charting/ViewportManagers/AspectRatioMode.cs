namespace SciChart.Charting.ViewportManagers
{
    /// <summary>
    /// LatestChanged is declared first, so it is the default; X and Y choose which axis group stays
    /// synchronized and which is rescaled.
    /// </summary>
    public enum AspectRatioMode
    {
        /// <summary>
        /// Automatically determines which way to scale axis based on latest changed range/size.
        /// </summary>
        LatestChanged,

        /// <summary>
        /// X axes are going to be synchronized with each other and Y axes are going to be scaled accordingly.
        /// </summary>
        X,

        /// <summary>
        /// Y axes are going to be synchronized with each other and X axes are going to be scaled accordingly.
        /// </summary>
        Y,

        /// <summary>
        /// Aspect ratio will be applied based on available viewport size do disturb ranges of axes.
        /// </summary>
        Fit

        
    }
}
