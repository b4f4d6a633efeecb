using System.Collections.Generic;
using System.Globalization;
using System.Resources;

/// <summary>
/// Looks stored strings up by number in this assembly's string resource. The resource is not
/// shipped: where it is absent a lookup gives the date format chosen below, else an empty string.
/// </summary>
internal static class StringResources
{
    private const string ResourceName = "SciChart.Charting.Strings";

    private static readonly ResourceManager Resources =
        typeof(StringResources).Assembly.GetManifestResourceInfo(ResourceName + ".resources") == null
            ? null
            : new ResourceManager(ResourceName, typeof(StringResources).Assembly);

    internal static string GetString(int id)
    {
        var text = Resources?.GetString(id.ToString(CultureInfo.InvariantCulture));
        if (text != null)
        {
            return text;
        }

        string format;
        return DateFormats.TryGetValue(id, out format) ? format : string.Empty;
    }

    /// <summary>
    /// The date label formats of the discontinuous DateTime axis, chosen here since the resource is
    /// absent: a year's first date shows the year, a month's first date the month, a day's first
    /// moment day and month, any other moment the time.
    /// </summary>
    private static readonly Dictionary<int, string> DateFormats = new Dictionary<int, string>
    {
        { 31772, "yyyy" }, { 31951, "yyyy" }, { 31974, "yyyy" }, { 31789, "yyyy" },
        { 31771, "MMM" },
        { 31783, "dd MMM" }, { 31952, "dd MMM" }, { 31979, "dd MMM" },
        { 31966, "HH:mm" }, { 31985, "HH:mm" },
    };
}
