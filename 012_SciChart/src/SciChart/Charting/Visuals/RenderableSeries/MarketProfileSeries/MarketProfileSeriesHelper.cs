/*
 * Aggregates bid and ask trade volumes from candle metadata into fixed-width price bins, so that a
 * market profile can be drawn and queried by price. UpdateProfile builds a grid of price levels
 * spaced by TickSize across the X axis visible range, widened by one tick on each side, and gets
 * their pixel coordinates. ComputeBinVolumes then visits the OHLC points, and ComputeCandleProfile
 * merges each candle's ticks into the bins that candle spans. Per-candle results are written back
 * into CandlestickMetaData, while helper-wide totals build up in binVolumes and the max fields,
 * which GetAskAtPrice, GetBidAtPrice and the coordinate getters read afterwards. A data series is
 * processed at most once until ClearDataSeries is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Model;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateProviders;
using SciChart.Charting.Numerics.TickProviders;
using SciChart.Charting.Visuals.Axes;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.RenderableSeries.MarketProfileSeries
{
    /// <summary>
    /// The purpose of this class is to calculate ask/bid volumes of market profile series at price levels.
    /// </summary>
    public sealed class MarketProfileSeriesHelper : DependencyObject
    {
        /// <summary>
        ///     Describes coordinate transform for ticks that ignores bounds.
        /// </summary>
        private class VolumeTickCoordinatesProvider : DefaultTickCoordinatesProvider
        {
            /// <summary>
            ///     Determines whether ignore bounds or not.
            /// </summary>
            public bool BypassBounds { get; set; }

            /// <summary>
            ///     Determines whether specified coordinate is in bounds.
            /// </summary>
            /// <param name="coord">Coordinate to check.</param>
            /// <returns>True if is in bounds of <see cref="DefaultTickCoordinatesProvider"/>.</returns>
            protected override bool IsInBounds(double coord)
            {
                // With BypassBounds set, every coordinate counts as in bounds and the base check
                // is not run, so price levels in the extra one-tick margin can still get
                // coordinates.
                return BypassBounds || base.IsInBounds(coord);
            }
        }

        /// <summary>
        ///     Holds the price bounds of one candle and counts the price levels skipped and taken.
        /// </summary>
        private sealed class ProfileBinState
        {
            public double lowerPrice;
            public double upperPrice;
            public double halfTickSize;
            /// <summary>
            /// Counts the grid levels skipped below the candle, so it ends as the grid index of the
            /// candle's first bin.
            /// </summary>
            public int startIndex;
            /// <summary>
            /// Counts the levels taken, so it ends equal to the number of bins the candle spans,
            /// not a grid index.
            /// </summary>
            public int endIndex;

            /// <summary>
            /// Used as a SkipWhile predicate, and counts only while it returns true. The counts are
            /// correct only with a fresh state per candle and a single enumeration of the query.
            /// </summary>
            internal bool IsBelowLowerBound(double price)
            {
                bool isBelow = price < lowerPrice - halfTickSize;
                if (isBelow)
                {
                    startIndex++;
                }
                return isBelow;
            }

            /// <summary>
            /// Used as a TickSize-tolerant TakeWhile predicate. A level exactly half a tick above
            /// the high is still taken.
            /// </summary>
            internal bool IsWithinUpperBound(double price)
            {
                bool isWithin = price <= upperPrice + halfTickSize;
                if (isWithin)
                {
                    endIndex++;
                }
                return isWithin;
            }
        }

        public MarketProfileSeriesHelper()
        {
            _volumeTickCoordinatesProvider = new VolumeTickCoordinatesProvider
            {
                BypassBounds = true
            };
            // The field is readonly and set only here, so the caching branches in
            // ComputeCandleProfile always run.
            _cachingEnabled = true;
        }

        /// <summary>
        /// TickSize DependencyProperty
        /// </summary>
        public static readonly DependencyProperty TickSizeProperty = DependencyProperty.Register("TickSize", typeof(double), typeof(MarketProfileSeriesHelper), new PropertyMetadata(0.3, (o, args) =>
        {
            var period = o as MarketProfileSeriesHelper;
            if (period != null)
            {
                // Computations read the _tickSize copy, which this callback keeps equal to the
                // property.
                period._tickSize = period.TickSize;
                period.RaiseTickChanged();
            }
        }));

        /// <summary>
        ///     Occurs when tick size been changed.
        /// </summary>
        public event EventHandler TickSizeChanged;

        /// <summary>
        /// Series already processed; UpdateProfile ignores these until ClearDataSeries empties the
        /// list.
        /// </summary>
        private readonly IList<IDataSeries> _dataSeriesToProcess = new List<IDataSeries>();
        private readonly VolumeTickCoordinatesProvider _volumeTickCoordinatesProvider;

        private readonly PriceComparer _priceLevelComparator = new PriceComparer();

        /// <summary>
        /// Matches the property default, so computations made before any property change use the
        /// same size.
        /// </summary>
        private double _tickSize = 0.3;

        /// <summary>
        /// Parallel arrays from one TickCoordinates: the price of each grid level and its pixel
        /// coordinate.
        /// </summary>
        private double[] _priceLevelsToAccumulate;
        private float[] _priceLevelCoordinates;

        /// <summary>
        /// Gets or sets the size of the tick for which the ask/bid values are calculated. 
        /// The helper aggregates source ask and bid values into larger ticks of the specified size. 
        /// </summary>
        public double TickSize
        {
            get { return (double)GetValue(TickSizeProperty); }
            set { SetValue(TickSizeProperty, value); }
        }

        /// <summary>
        /// Largest ask plus bid found in any single candle bin since the last ComputeBinVolumes.
        /// </summary>
        internal long maxTotalVolume;
        /// <summary>
        /// Largest accumulated total at any one price level, summed across candles.
        /// </summary>
        internal long previousBinTotal;
        /// <summary>
        /// The side that set maxBinVolume. Ties between ask and bid count as Bid.
        /// </summary>
        internal BidOrAsk dominantSide = BidOrAsk.None;
        /// <summary>
        /// One row per grid level; the columns hold ask, bid and total.
        /// </summary>
        internal long[,] binVolumes;
        /// <summary>
        /// Largest single-side volume in any single candle bin.
        /// </summary>
        internal long maxBinVolume;

        private readonly bool _cachingEnabled;

        private void RaiseTickChanged()
        {
            var handler = TickSizeChanged;
            if (handler == null)
            {
                return;
            }
            handler(this, EventArgs.Empty);
        }
 
        /// <summary>
        ///     Gets ask at specified price.
        /// </summary>
        /// <param name="price">Price to get ask at.</param>
        /// <returns>Ask at specified price.</returns>
        public double GetAskAtPrice(double price)
        {
            return GetValueAtPrice(price, 0);
        }

        /// <summary>
        /// Column 0 is ask and 1 is bid. The result is 0 before any profile is computed or when no
        /// level is found.
        /// </summary>
        private double GetValueAtPrice(double price, int index)
        {
            if (binVolumes == null)
            {
                return 0;
            }

            // Snaps the price to the closest grid level. With levels 10.2 and 10.5, a query of
            // 10.4 reads the 10.5 row.
            int foundIndex = EnumerableExtensions.FindIndexInArray(_priceLevelsToAccumulate, _priceLevelsToAccumulate.Length, price, SearchMode.Nearest, _priceLevelComparator);

            return foundIndex < 0 ? 0 : binVolumes[foundIndex, index];
        }

        /// <summary>
        ///     Gets bid at specified price.
        /// </summary>
        /// <param name="price">Price to get bid at.</param>
        /// <returns>Bid at specified price.</returns>
        public double GetBidAtPrice(double price)
        {
            return GetValueAtPrice(price, 1);
        }

        internal void Initialize()
        {
        }

        internal void ClearDataSeries()
        {
            _dataSeriesToProcess.Clear();
        }

        /// <summary>
        ///     Tells ask/bid calculation cache to process specified <see cref="OhlcPointSeries"/> with given axes and <see cref="IDataSeries"/>.
        /// </summary>
        /// <param name="ohlcPointSeries">The <see cref="OhlcPointSeries"/> to process.</param>
        /// <param name="dataSeries">The <see cref="IDataSeries"/> to process.</param>
        /// <param name="xAxis">The <see cref="IAxis"/> associated with <paramref name="ohlcPointSeries"/> X-Coordinates.</param>
        /// <param name="yAxis">The <see cref="IAxis"/> associated with <paramref name="ohlcPointSeries"/> Y-Coordinates.</param>
        internal void UpdateProfile(IPointSeries ohlcPointSeries, IDataSeries dataSeries, IAxis xAxis, IAxis yAxis)
        {
            // Needs an OHLC point series, a data series with metadata and a numeric X axis. The
            // series is also registered here, so a repeat call for it returns early.
            if (ohlcPointSeries is OhlcPointSeries ohlc && dataSeries != null && dataSeries.HasMetadata && xAxis is NumericAxis numericXAxis && !_dataSeriesToProcess.Contains(dataSeries))
            {
                _dataSeriesToProcess.Add(dataSeries);
            }
            else
            {
                return;
            }

            var visibleRange = numericXAxis.VisibleRange.AsDoubleRange();
            // With a visible range of 10 to 12 and a tick of 0.3, levels are requested for 9.7 to
            // 12.3.
            var expandedVisibleRange = new DoubleRange(visibleRange.Min - _tickSize, visibleRange.Max + _tickSize);
            // The direct cast throws unless the axis uses a NumericTickProvider.
            IList<double> majorTicks = ((NumericTickProvider) numericXAxis.TickProvider).GetMajorTicks(expandedVisibleRange, new DoubleAxisDelta(_tickSize, _tickSize));
            _volumeTickCoordinatesProvider.Init(numericXAxis);
            TickCoordinates ticks = _volumeTickCoordinatesProvider.GetTickCoordinates(null, majorTicks);

            ComputeBinVolumes(ohlc, dataSeries.Metadata, ticks, yAxis);

            // Detaches the axis from the shared provider once the coordinates are taken.
            _volumeTickCoordinatesProvider.Init(null);
        }

        internal void ComputeBinVolumes(
            OhlcPointSeries series,
            IList<IPointMetadata> metadata,
            TickCoordinates ticks,
            IAxis yAxis)
        {
            _priceLevelsToAccumulate = ticks.MajorTicks;
            _priceLevelCoordinates = ticks.MajorTickCoordinates;
            // Reallocated on each call, so the totals describe only the current pass.
            binVolumes = new long[_priceLevelsToAccumulate.Length, 3];
            maxTotalVolume = 0;
            previousBinTotal = 0;
            maxBinVolume = 0;

            Values<int> indexes = series.Indexes;
            Values<double> highs = series.HighValues, lows = series.LowValues;
            int count = series.Count;
            Values<double> xCoords = series.XValues;

            for (int i = 0; i < count; i = i >= count ? count : i + 1)
            {
                var xCoordinate = xCoords[i];
                var lowValue = lows[i];
                var highValue = highs[i];
                var index = indexes[i];
                // For a category Y axis, only points whose X value, truncated to int, lies in the
                // Y visible range are profiled; on other axes every point is.
                if (!(yAxis is ICategoryAxis) || yAxis.VisibleRange.IsValueWithinRange((int) xCoordinate))
                {
                    // Metadata is looked up by the point's data-series index, not by its position
                    // in the point series.
                    var candlestickMetaData = (CandlestickMetaData) metadata[index];
                    ComputeCandleProfile(candlestickMetaData, lowValue, highValue);
                }
            }
        }

        internal void ComputeCandleProfile(CandlestickMetaData candlestickMetaData, double lowValue, double highValue)
        {
            var state = new ProfileBinState
            {
                lowerPrice = lowValue,
                upperPrice = highValue
            };

            if (candlestickMetaData == null)
            {
                return;
            }

            // The merge below walks ticks and bins together upward, so the ticks must be in
            // ascending price order.
            var ticks = candlestickMetaData.SortedTicks;
            state.halfTickSize = _tickSize / 2d;
            state.startIndex = 0;
            state.endIndex = 0;

            // Example with a tick of 0.3, levels 9.9, 10.2, 10.5, 10.8, low 10.1 and high 10.6.
            // 9.9 is below 9.95 and is skipped (startIndex 1). 10.2 and 10.5 are within 10.75 and
            // are taken (endIndex 2), and 10.8 stops the take.
            var betweenCoordinates = _priceLevelsToAccumulate.SkipWhile(state.IsBelowLowerBound).TakeWhile(state.IsWithinUpperBound).ToArray();
            int count = betweenCoordinates.Length;
            long maxAsk = 0, maxBid = 0;

            // The cache arrays are reused only when they already match the bin count; otherwise
            // they are replaced.
            if (_cachingEnabled && (candlestickMetaData.barTimes == null || candlestickMetaData.barValues == null || count != candlestickMetaData.barTimes.Length || count != candlestickMetaData.barValues.Length))
            {
                candlestickMetaData.barTimes = new long[count];
                candlestickMetaData.barValues = new long[count];
            }

            if (count > 0)
            {
                int iterator = 0;
                int listIndex = 0;
                long ask = 0, bid = 0;
                // Each pass either consumes a tick or closes a bin, so the loop ends when either
                // list runs out.
                while (iterator < ticks.Length && listIndex < count)
                {
                    var midCoordinate = betweenCoordinates[listIndex];
                    var highMidBounds = midCoordinate + state.halfTickSize;
                    var lowMidBounds = midCoordinate - state.halfTickSize;
                    var tick = ticks[iterator];

                    if (tick.Price <= highMidBounds)
                    {
                        // A bin covers (level minus half a tick, level plus half a tick]. A tick
                        // exactly on a boundary goes to the lower bin.
                        if (tick.Price > lowMidBounds)
                        {
                            if (tick.BidOrAsk == BidOrAsk.Ask)
                            {
                                ask = ask + tick.Volume;
                            }
                            else if (tick.BidOrAsk == BidOrAsk.Bid)
                            {
                                bid = bid + tick.Volume;
                            }
                        }

                        // Ticks below the current bin's lower edge are consumed without being
                        // counted.
                        iterator++;
                    }

                    // The bin closes when the tick lies above it or the last tick was consumed.
                    // Example: ticks at 10.1 Ask 5, 10.3 Bid 2 and 10.4 Ask 3 give bin 10.2 ask 5
                    // and bid 2, then bin 10.5 ask 3.
                    if (tick.Price > highMidBounds || iterator >= ticks.Length)
                    {
                        if (ask > maxAsk)
                        {
                            maxAsk = ask;
                        }

                        if (bid > maxBid)
                        {
                            maxBid = bid;
                        }

                        var localMax = ask > bid ? ask : bid;
                        if (localMax > maxBinVolume)
                        {
                            maxBinVolume = localMax;
                            dominantSide = ask > bid ? BidOrAsk.Ask : BidOrAsk.Bid;
                        }

                        var totalvalue = ask + bid;
                        if (totalvalue > maxTotalVolume)
                            maxTotalVolume = totalvalue;

                        if (_cachingEnabled)
                        {
                            // barTimes receives the bin's ask and barValues its bid.
                            candlestickMetaData.barTimes[listIndex] = ask;
                            candlestickMetaData.barValues[listIndex] = bid;
                        }

                        {
                            // Maps the candle's bin to its row in the helper-wide grid.
                            var position = state.startIndex + listIndex;
                            binVolumes[position, 0] += ask;
                            binVolumes[position, 1] += bid;
                            binVolumes[position, 2] += totalvalue;
                            if (binVolumes[position, 2] > previousBinTotal)
                            {
                                previousBinTotal = binVolumes[position, 2];
                            }
                        }

                        listIndex++;
                        ask = 0;
                        bid = 0;
                    }
                }
            }

            // maxTime holds the candle's largest bin ask and minTime its largest bin bid.
            candlestickMetaData.maxTime = maxAsk;
            candlestickMetaData.minTime = maxBid;
            candlestickMetaData.minIndex = state.startIndex;
            // maxIndex is a count of bins, which GetTickCoordinatesForCandle uses as a Take
            // length.
            candlestickMetaData.maxIndex = state.endIndex;
        }

        internal float[] GetTickCoordinatesForCandle(CandlestickMetaData candlestickMetaData)
        {
            // Returns the pixel coordinates of exactly the levels the candle spans, for example
            // the 10.2 and 10.5 coordinates when minIndex is 1 and maxIndex is 2.
            return _priceLevelCoordinates.Skip(candlestickMetaData.minIndex).Take(candlestickMetaData.maxIndex).ToArray();
        }

        internal float[] GetTickCoordinates()
        {
            return _priceLevelCoordinates;
        }

        internal void ClearCandleVolumes(CandlestickMetaData candlestickMetaData)
        {
            if (candlestickMetaData == null)
            {
                return;
            }

            // Nulling the arrays makes the next ComputeCandleProfile allocate them again.
            candlestickMetaData.barTimes = null;
            candlestickMetaData.barValues = null;
        }

        internal static IndexRange GetIndexRange(IDataSeries dataSeries, IRange dateRange)
        {
            // A null series yields null instead of a call on it.
            return dataSeries == null ? null : dataSeries.GetIndicesRange(dateRange, SearchMode.Nearest, SearchMode.RoundDown);
        }
    }
}
