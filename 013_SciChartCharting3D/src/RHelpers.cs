namespace SciChart.Charting3D
{
    /// <summary>
    /// Conversions of colour channels for the engine, which takes them as floats from 0 to 1.
    /// </summary>
    internal static class RHelpers
    {
        internal const float Byte2Float = 1f / 255f;
    }
}
