/*
 * Filter contract whose output is FilteredDataSeries; change hooks get the first changed source
 * index, insert and remove also a count, and FilterAll no range.
 */
#region


#endregion

using SciChart.Charting.Model.DataSeries;

namespace SciChart.Charting.Model.Filters
{
    public interface IFilter
    {
        IDataSeries FilteredDataSeries { get; }

        void FilterOnAppend(int originalStartIndex);
        void FilterOnUpdate(int originalStartIndex);
        void FilterOnInsert(int originalStartIndex, int changedItemsCount);
        void FilterOnRemove(int originalStartIndex, int changedItemsCount);

        void FilterAll();
    }
}
