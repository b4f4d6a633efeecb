using System;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// Represents a thread-safe, observable DataSeries of Open High Low Close (OHLC) points
    /// </summary>
    /// <typeparam name="TAllPoints">Must support add, <see cref="IComparable.CompareTo"/></typeparam>
    /// <remarks>
    /// High performance dynamically typed generic series supporting any type TAllPoints i.e. DateTime, int, uint.
    /// For typed versions see <see cref="OhlcDataSeries{TAllPoints}"/>, and <see cref="OhlcDataSeries{TAllPoints,TTimePoints}"/>
    /// </remarks>
    public class OhlcDataSeries<TAllPoints> : OhlcDataSeries<TAllPoints, TAllPoints> where TAllPoints : IComparable { }
}
