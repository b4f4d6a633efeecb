/*
 * Stores open, high, low and close per X. The close is the Y column, and the open is one extra
 * column beside the high and low that the base keeps. Each append, update and insert writes the
 * open column first, then hands X, close, high, low and metadata to the base inside the same
 * SyncRoot lock. Resampling runs through the base and then copies opens onto the resampled points,
 * and hit tests add the open to the base result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Data.Model;
using SciChart.Data.Numerics;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// A DataSeries of X, Open, High, Low, Close points, with optional metadata per point. The
    /// close values are the Y values. Used with candlestick and OHLC series.
    /// </summary>
    public class OhlcDataSeries<TX, TY> : HighLowDataSeries<TX, TY>, IOhlcDataSeries<TX, TY>
        where TX : IComparable
        where TY : IComparable
    {
        /// <summary>
        /// Kept at the same indexes as XValues and YValues; each mutator here changes it at the
        /// index where the base point changes.
        /// </summary>
        private readonly ISciList<TY> _openColumn;

        public OhlcDataSeries()
            : this(0)
        {
        }

        public OhlcDataSeries(int capacity)
            : base(capacity)
        {
            _openColumn = AddColumn<TY>(capacity);
        }

        public override DataSeriesType DataSeriesType
        {
            get { return DataSeriesType.Ohlc; }
        }

        public IList<TY> OpenValues
        {
            get { return _openColumn; }
        }

        /// <summary>
        /// The same list object as YValues, so writing through either changes the close values.
        /// </summary>
        public IList<TY> CloseValues
        {
            get { return YValues; }
        }

        /// <summary>
        /// Non-generic views of the same columns, for callers that do not know TY.
        /// </summary>
        IList IOhlcDataSeries.OpenValues
        {
            get { return (IList)_openColumn; }
        }

        IList IOhlcDataSeries.HighValues
        {
            get { return (IList)HighColumn; }
        }

        IList IOhlcDataSeries.LowValues
        {
            get { return (IList)LowColumn; }
        }

        IList IOhlcDataSeries.CloseValues
        {
            get { return (IList)YValues; }
        }

        public void Append(TX x, TY open, TY high, TY low, TY close)
        {
            Append(x, open, high, low, close, null);
        }

        public void Append(TX x, TY open, TY high, TY low, TY close, IPointMetadata metadata)
        {
            lock (SyncRoot)
            {
                _openColumn.Add(open);
                // The base takes the close in the Y position, ahead of high and low, unlike the
                // open-high-low-close order of this method's parameters.
                AppendPoint(x, close, high, low, metadata);
            }
        }

        public void Append(IEnumerable<TX> x, IEnumerable<TY> open, IEnumerable<TY> high, IEnumerable<TY> low, IEnumerable<TY> close)
        {
            Append(x, open, high, low, close, null);
        }

        public void Append(IEnumerable<TX> x, IEnumerable<TY> open, IEnumerable<TY> high, IEnumerable<TY> low, IEnumerable<TY> close, IEnumerable<IPointMetadata> metadata)
        {
            lock (SyncRoot)
            {
                // Opens are added before the base columns; each sequence should hold as many items
                // as x so that all columns end up the same length.
                _openColumn.AddRange(open);
                AppendRange(x, close, high, low, metadata);
            }
        }

        public void Update(int index, TY open, TY high, TY low, TY close)
        {
            lock (SyncRoot)
            {
                _openColumn[index] = open;
                // This overload passes no metadata and false as the last argument; the overload
                // below passes its metadata and true.
                UpdatePoint(index, close, high, low, null, false);
            }
        }

        public void Update(int index, TY open, TY high, TY low, TY close, IPointMetadata metadata)
        {
            lock (SyncRoot)
            {
                _openColumn[index] = open;
                UpdatePoint(index, close, high, low, metadata, true);
            }
        }

        public void Insert(int index, TX x, TY open, TY high, TY low, TY close)
        {
            Insert(index, x, open, high, low, close, null);
        }

        public void Insert(int index, TX x, TY open, TY high, TY low, TY close, IPointMetadata metadata)
        {
            lock (SyncRoot)
            {
                // The open goes in at the same index the base point takes, so later opens move up
                // by one.
                _openColumn.Insert(index, open);
                InsertPoint(index, x, close, high, low, metadata);
            }
        }

        public void InsertRange(int startIndex, IEnumerable<TX> x, IEnumerable<TY> open, IEnumerable<TY> high, IEnumerable<TY> low, IEnumerable<TY> close)
        {
            InsertRange(startIndex, x, open, high, low, close, null);
        }

        public void InsertRange(int startIndex, IEnumerable<TX> x, IEnumerable<TY> open, IEnumerable<TY> high, IEnumerable<TY> low, IEnumerable<TY> close, IEnumerable<IPointMetadata> metadata)
        {
            lock (SyncRoot)
            {
                _openColumn.InsertRange(startIndex, open);
                InsertPoints(startIndex, x, close, high, low, metadata);
            }
        }

        protected override IPointSeries NewPointSeries()
        {
            // Resample casts the point series to OhlcPointSeries, so the series made here must
            // stay of that type.
            return new OhlcPointSeries(0);
        }

        /// <summary>
        /// Resamples X and the close values, then gives each resampled point the open, high and
        /// low of its data point.
        /// </summary>
        protected override void Resample(IPointResampler<TX, TY> resampler, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
        {
            base.Resample(resampler, resamplingParams, resamplingMode, pointSeries);
            // Runs after base.Resample, which fills the point series that this copy reads.
            CopyAtIndexes(pointSeries, _openColumn, ((OhlcPointSeries)pointSeries).OpenValues);
        }

        /// <summary>
        /// The point at an index with its open, high, low and close.
        /// </summary>
        public override HitTestInfo ToHitTestInfo(int index)
        {
            lock (SyncRoot)
            {
                // Both reads happen inside the lock, so no other holder of SyncRoot can remove the
                // point between the base read and the open read.
                var hitTestInfo = base.ToHitTestInfo(index);
                if (!hitTestInfo.IsEmpty())
                {
                    hitTestInfo.OpenValue = _openColumn[index];
                }

                return hitTestInfo;
            }
        }

        public override IDataSeries<TX, TY> Clone()
        {
            lock (SyncRoot)
            {
                // AcceptsUnsortedData is set before Append, so the copied points are checked
                // against the same setting as the original. ToArray copies each column, so the
                // clone shares no arrays with this series.
                var clone = new OhlcDataSeries<TX, TY>(Count)
                {
                    SeriesName = SeriesName,
                    AcceptsUnsortedData = AcceptsUnsortedData,
                };
                clone.Append(XValues.ToArray(), _openColumn.ToArray(), HighColumn.ToArray(), LowColumn.ToArray(), YValues.ToArray(), HasMetadata ? Metadata.ToArray() : null);
                return clone;
            }
        }
    }
}
