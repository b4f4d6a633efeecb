using System.Globalization;
using System.Resources;

/// <summary>
/// Looks stored strings up by number in this assembly's string resource. The resource is not
/// shipped: where it is absent a lookup gives an empty string.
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
        return GetString(id.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// A stored string by its name.
    /// </summary>
    internal static string GetString(string name)
    {
        return Resources?.GetString(name) ?? string.Empty;
    }
}
