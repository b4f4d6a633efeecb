namespace SciChart.Charting.Visuals.Axes.IndexDataProviders
{
    /// <summary>
    /// An index data provider that an axis starts when it takes it on and ends when it lets it go:
    /// between the two it keeps its index up to date with its data.
    /// </summary>
    public interface IBatchable
    {
        void Begin();

        void End();
    }
}
