namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    /// <summary>
    /// An indexed collection of JCC regions with Reset, count and Add.
    /// </summary>
    internal interface IClipRegionCollection
    {
        void Reset();
        int GetCount();
        void Add(JCC region);
        JCC this[int index] { get; }
    }
}
