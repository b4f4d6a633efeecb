using System.IO;

/// <summary>
/// The stroke font's glyph table, looked up in this assembly's resources. The resource is not
/// shipped: where it is absent FontData is null.
/// </summary>
internal static class GlyphTables
{
    private const string ResourceName = "SciChart.Drawing.GlyphTables.FontData";

    internal static readonly byte[] FontData = Load();

    private static byte[] Load()
    {
        using (var stream = typeof(GlyphTables).Assembly.GetManifestResourceStream(ResourceName))
        {
            if (stream == null)
                return null;

            var data = new MemoryStream();
            stream.CopyTo(data);
            return data.ToArray();
        }
    }
}
