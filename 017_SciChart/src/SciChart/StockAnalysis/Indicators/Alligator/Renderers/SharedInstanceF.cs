namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    /// <summary>
    /// A sealed class exposing a static readonly Instance field of its own type.
    /// </summary>
    internal sealed class SharedInstanceF
    {
        internal static readonly SharedInstanceF Instance;
    }
}
