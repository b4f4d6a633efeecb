using System;

using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Model.Filters;
using SciChart.Data.Numerics.GenericMath;

/// <summary>
/// Base class for candle filters. Destination is the output series written by derived filters, not the
/// input; derived classes keep their own reference to the input series.
/// </summary>
internal abstract class OhlcFilterBase<TX, T> : FilterBase
    where TX : IComparable
    where T : IComparable
{
    #region Fields

    /// <summary>
    /// The destination series passed to the constructor.
    /// </summary>
    protected readonly IOhlcDataSeries<TX, T> Destination;
    protected readonly IMath<TX> XMath;
    protected readonly IMath<T> YMath;

    #endregion

    #region ConstructorsInternal

    /// <summary>
    /// Creates new instance of the <see cref="OhlcFilterBase{TX,T}"/> filter.
    /// </summary>
    /// <param name="sourceSeriesInternal">A data series to filter.</param>
    /// <param name="destinationSeriesInternal">An output data series.</param>
    protected OhlcFilterBase(IOhlcDataSeries<TX, T> sourceSeriesInternal, IOhlcDataSeries<TX, T> destinationSeriesInternal)
        : base(sourceSeriesInternal)
    {
        Destination = destinationSeriesInternal;
        FilteredDataSeries = destinationSeriesInternal;
        // Generic arithmetic helpers for the X and price types. They let the filters compute min,
        // max and midpoints without knowing the concrete numeric type.
        XMath = GenericMathExt<TX>.Math;
        YMath = GenericMathExt<T>.Math;
    }
    #endregion

    #region Methods

    /// <summary>
    /// Performs the whole filter in case the source series is new or has been changed.
    /// </summary>
    public abstract override void FilterAll();
    #endregion

    /// <summary>
    /// One output candle collected by FilterAll before a single bulk Append. Time is fixed at
    /// construction, while the price fields can be changed.
    /// </summary>
    protected class OhlcBar
    {
        private readonly DateTime _time;

        private T _open;
        private T _high;
        private T _low;
        private T _close;

        public DateTime Time
        {
            get
            {
                return _time;
            }
        }

        public T Open
        {
            get
            {
                return _open;
            }
            set
            {
                _open = value;
            }
        }


        public T High
        {
            get
            {
                return _high;
            }
            set
            {
                _high = value;
            }
        }


        public T Low
        {
            get
            {
                return _low;
            }
            set
            {
                _low = value;
            }
        }


        public T Close
        {
            get
            {
                return _close;
            }
            set
            {
                _close = value;
            }
        }

        public OhlcBar(DateTime time, T open, T high, T low, T close)
        {
            _time = time;
            Open = open;
            High = high;
            Low = low;
            Close = close;
        }
    }
}
