/*
 * Exposes a typed array through Items, with a Reset method.
 */
namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    internal interface IArrayContainer<T>
    {
        T[] Items { get; }
        void Reset();
    }
}
