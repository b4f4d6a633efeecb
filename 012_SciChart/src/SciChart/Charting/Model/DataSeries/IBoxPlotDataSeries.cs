/*
 * Box plot statistics for each point: median, minimum, maximum and the upper and lower quartiles.
 * The plain form gives untyped lists. The generic form adds lists of TY that hide the untyped
 * ones.
 */
namespace SciChart.Charting.Model.DataSeries
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using SciChart.Core.Framework;

    public interface IBoxPlotDataSeries
    {
        IList MedianValues { get; }

        IList MinimumValues { get; }

        IList MaximumValues { get; }

        IList UpperQuartileValues { get; }

        IList LowerQuartileValues { get; }
    }

    public interface IBoxPlotDataSeries<TX, TY> : IDataSeries<TX, TY>, IDataSeries, ISuspendable, IDataDistributionProvider, IBoxPlotDataSeries
        where TX : IComparable
        where TY : IComparable
    {
        /// <summary>
        /// The new keyword hides the untyped member, so a caller holding only IBoxPlotDataSeries
        /// still gets the IList version.
        /// </summary>
        new IList<TY> MedianValues { get; }

        new IList<TY> MinimumValues { get; }

        new IList<TY> MaximumValues { get; }

        new IList<TY> UpperQuartileValues { get; }

        new IList<TY> LowerQuartileValues { get; }
    }
}
