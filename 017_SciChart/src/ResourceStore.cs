using System.Globalization;
using System.Resources;

/// <summary>
/// Looks stored strings up by number in this assembly's string resource. The resource is not
/// shipped: where it is absent every lookup gives an empty string.
/// </summary>
internal static class ResourceStore
{
    private const string ResourceName = "SciChart.Drawing.Strings";

    private static readonly ResourceManager Resources =
        typeof(ResourceStore).Assembly.GetManifestResourceInfo(ResourceName + ".resources") == null
            ? null
            : new ResourceManager(ResourceName, typeof(ResourceStore).Assembly);

    internal static string GetString(int id)
    {
        return Resources?.GetString(id.ToString(CultureInfo.InvariantCulture)) ?? string.Empty;
    }
}
