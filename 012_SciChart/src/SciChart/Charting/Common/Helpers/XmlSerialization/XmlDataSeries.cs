namespace SciChart.Charting.Common.Helpers.XmlSerialization
{
    /// <summary>
    /// The names of the XML elements a chart's series and animations are written as.
    /// </summary>
    internal static class XmlDataSeries
    {
        internal const string EasingFunction = "EasingFunction";
    }
}
