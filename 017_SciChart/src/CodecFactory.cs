/// <summary>
/// Provides a shared font file which is loaded on first use
/// </summary>
internal class CodecFactory
{
    private static FontFile _instance;

    public static FontFile Instance
    {
        get
        {
            // Lazy creation has no lock, so two threads on first use may each load a font.
            if (_instance == null)
            {
                _instance = new FontFile();
                // The instance is stored before Load runs, so if Load throws, later calls return
                // the partly loaded font.
                _instance.Load(GetFontSource());
            }

            return _instance;
        }
    }

    private static string GetFontSource()
    {
        return ResourceStore.GetString(19022);
    }
}
