/*
 * Picks a ratio filter for a pair of series based on the kind of the first series, and casts the
 * second series to that same kind.
 */
using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Model.Filters;

internal class RatioFilterFactory
{
    public static IFilter CreateFilter<TX, TY>(IDataSeries<TX, TY> series, IDataSeries<TX, TY> series2) 
        where TX : IComparable
        where TY : IComparable
    {
        // XY is tested first, so a series of both kinds gets the XY filter; a second series of a
        // different kind makes the cast throw.
        if (series as IXyDataSeries != null)
        {
            return new SeriesRatioFilter<TX, TY>((IXyDataSeries<TX, TY>)series, (IXyDataSeries<TX, TY>)series2);
        }
        
        if (series is IOhlcDataSeries)
        {
            return new OhlcRatioFilter<TX, TY>((IOhlcDataSeries<TX, TY>)series, (IOhlcDataSeries<TX, TY>)series2);
        }

        throw new NotImplementedException(
            string.Format(
                StringResources.GetString(62125),
                series.GetType(), series2.GetType())
            );
    }
}
