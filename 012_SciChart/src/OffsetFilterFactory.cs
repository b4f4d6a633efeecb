/*
 * Builds the IFilter for a data series and passes the filter value on to it. Uniform XY series get
 * their own method. Other series are matched by their runtime interface.
 */
using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Model.Filters;
using SciChart.Core.Extensions;

internal class OffsetFilterFactory
{
    public static IFilter CreateUniformXyFilter<TY>(IUniformXyDataSeries<TY> dataSeries, TY filterValue) where TY : IComparable
    {
        return new UniformXyDataSeriesFilter<TY>(dataSeries, filterValue);
    }

    public static IFilter CreateFilter<TX, TY>(IDataSeries<TX, TY> dataSeries, TY filterValue) where TX : IComparable where TY : IComparable
    {
        // The checks run in the order Xy, Ohlc, Hlc, Xyy, so a series that implements more than
        // one of these gets the filter for the first match.
        if (dataSeries is IXyDataSeries)
        {
            return new XyDataSeriesFilter<TX, TY>((IXyDataSeries<TX, TY>) dataSeries, filterValue);
        }

        if (dataSeries is IOhlcDataSeries)
        {
            return new OhlcDataSeriesFilter<TX, TY>((IOhlcDataSeries<TX, TY>) dataSeries, filterValue);
        }

        if (dataSeries is IHlcDataSeries)
        {
            return new HlcDataSeriesFilter<TX, TY>((IHlcDataSeries<TX, TY>) dataSeries, filterValue);
        }

        if (dataSeries is IXyyDataSeries)
        {
            return new XyyDataSeriesFilter<TX, TY>((IXyyDataSeries<TX, TY>) dataSeries, filterValue);
        }

        // Any other series type throws NotImplementedException, and the message includes the
        // runtime type.
        throw new NotImplementedException(
            string.Format(StringResources.GetString(62403), dataSeries.GetType())
        );
    }
}
