namespace SciChart.Core
{
    /// <summary>
    /// The image format of a chart exported to a file.
    /// </summary>
    public enum ExportType
    {
        Png
    }
}
