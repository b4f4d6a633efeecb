namespace SciChart.Charting
{
    /// <summary>
    /// The named strings of this assembly's string resource, read through
    /// <see cref="StringResources"/>: empty where the resource is absent.
    /// </summary>
    internal static class Strings
    {
        internal static string VIEW_MODELS_COLLECTION_SHOULD_CONTAIN_ONLY_ITEMS_OF_TYPE_X
        {
            get { return StringResources.GetString("VIEW_MODELS_COLLECTION_SHOULD_CONTAIN_ONLY_ITEMS_OF_TYPE_X"); }
        }
    }
}
