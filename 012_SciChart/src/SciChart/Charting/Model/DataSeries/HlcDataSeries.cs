/*
 * Uses one comparable type for both HlcDataSeries type arguments.
 */
using System;

namespace SciChart.Charting.Model.DataSeries
{
    public class HlcDataSeries<TAllPoints> : HlcDataSeries<TAllPoints, TAllPoints> where TAllPoints : IComparable
    {
    }
}
