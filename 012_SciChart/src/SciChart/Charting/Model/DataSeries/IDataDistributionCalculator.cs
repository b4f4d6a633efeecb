/*
 * Keeps distribution flags current as a series changes. Each append, insert, update and remove is
 * reported with the value lists, and with the position and count where they apply, plus whether
 * unsorted data is accepted. MinXSpacing and Clear round out the contract.
 */
namespace SciChart.Charting.Model.DataSeries
{
    using System;
    using SciChart.Data.Model;

    public interface IDataDistributionCalculator<TX, TY> : IDataDistributionProvider
        where TX : IComparable
        where TY : IComparable
    {
        double MinXSpacing { get; set; }

        void OnAppend(ISciList<TX> xValues, ISciList<TY> yValues, int appendedCount, bool acceptsUnsortedData);

        void OnInsert(ISciList<TX> xValues, ISciList<TY> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData);

        void OnUpdate(ISciList<TY> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData);

        void OnRemove(ISciList<TX> xValues, ISciList<TY> yValues, bool acceptsUnsortedData);

        void Clear();
    }
}
