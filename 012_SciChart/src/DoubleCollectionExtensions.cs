/*
 * Converts a DoubleCollection to a float array; null input gives null.
 */
using System.Linq;
using System.Windows.Media;

internal static class DoubleCollectionExtensions
{
    internal static float[] ToSingleArray(this DoubleCollection collection)
    {
        return collection?.Select(d => (float)d).ToArray();
    }
}
