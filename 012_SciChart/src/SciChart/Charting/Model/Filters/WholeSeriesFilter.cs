using SciChart.Charting.Model.DataSeries;

namespace SciChart.Charting.Model.Filters
{
    /// <summary>
    /// A filter with no incremental path: every change of its source filters the whole series
    /// again.
    /// </summary>
    internal abstract class WholeSeriesFilter : IFilter
    {
        public abstract IDataSeries FilteredDataSeries { get; }

        public abstract void FilterAll();

        public void FilterOnAppend(int originalStartIndex)
        {
            FilterAll();
        }

        public void FilterOnUpdate(int originalStartIndex)
        {
            FilterAll();
        }

        public void FilterOnInsert(int originalStartIndex, int changedItemsCount)
        {
            FilterAll();
        }

        public void FilterOnRemove(int originalStartIndex, int changedItemsCount)
        {
            FilterAll();
        }
    }
}
