/*
 * A typed data series over X and Y lists. It can append single points or sequences, remove by
 * index or range, and clone itself. It has helpers for Y minimum and maximum at an index, and a
 * distribution calculator that can be replaced.
 */
namespace SciChart.Charting.Model.DataSeries
{
    using System;
    using System.Collections.Generic;
    using SciChart.Core.Framework;

    public interface IDataSeries<TX, TY> : IDataSeries, ISuspendable, IDataDistributionProvider
        where TX : IComparable
        where TY : IComparable
    {
        IList<TX> XValues { get; }

        IList<TY> YValues { get; }

        IDataDistributionCalculator<TX, TY> DataDistributionCalculator { get; set; }

        /// <summary>
        /// Because of params, one X can take any number of Y values, as in Append(x, y1, y2).
        /// </summary>
        void Append(TX x, params TY[] yValues);

        void Append(IEnumerable<TX> x, params IEnumerable<TY>[] yValues);

        void RemoveAt(int index);

        void RemoveRange(int startIndex, int count);

        IDataSeries<TX, TY> Clone();

        TY GetYMinAt(int index, TY existingYMin);

        TY GetYMaxAt(int index, TY existingYMax);
    }
}
