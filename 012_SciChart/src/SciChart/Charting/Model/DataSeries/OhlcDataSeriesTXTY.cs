using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SciChart.Data.Model;
using SciChart.Data.Numerics;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// A DataSeries of X, Open, High, Low, Close points, with optional metadata per point. The
    /// close values are the Y values; the Y range spans the lows to the highs. Used with
    /// candlestick and OHLC series.
    /// </summary>
    public class OhlcDataSeries<TX, TY> : DataSeries<TX, TY>, IOhlcDataSeries<TX, TY>
        where TX : IComparable
        where TY : IComparable
    {
        private readonly ISciList<TY> _openColumn;
        private readonly ISciList<TY> _highColumn;
        private readonly ISciList<TY> _lowColumn;

        public OhlcDataSeries()
            : this(0)
        {
        }

        public OhlcDataSeries(int capacity)
            : base(capacity)
        {
            _openColumn = AddColumn<TY>(capacity);
            _highColumn = AddColumn<TY>(capacity);
            _lowColumn = AddColumn<TY>(capacity);
        }

        public override DataSeriesType DataSeriesType
        {
            get { return DataSeriesType.Ohlc; }
        }

        public IList<TY> OpenValues
        {
            get { return _openColumn; }
        }

        public IList<TY> HighValues
        {
            get { return _highColumn; }
        }

        public IList<TY> LowValues
        {
            get { return _lowColumn; }
        }

        public IList<TY> CloseValues
        {
            get { return YValues; }
        }

        IList IOhlcDataSeries.OpenValues
        {
            get { return (IList)_openColumn; }
        }

        IList IOhlcDataSeries.HighValues
        {
            get { return (IList)_highColumn; }
        }

        IList IOhlcDataSeries.LowValues
        {
            get { return (IList)_lowColumn; }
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
                _highColumn.Add(high);
                _lowColumn.Add(low);
                AppendPoint(x, close, metadata);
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
                _openColumn.AddRange(open);
                _highColumn.AddRange(high);
                _lowColumn.AddRange(low);
                AppendRange(x, close, metadata);
            }
        }

        public void Update(int index, TY open, TY high, TY low, TY close)
        {
            lock (SyncRoot)
            {
                SetOpenHighLow(index, open, high, low);
                UpdatePoint(index, close, null, false);
            }
        }

        public void Update(int index, TY open, TY high, TY low, TY close, IPointMetadata metadata)
        {
            lock (SyncRoot)
            {
                SetOpenHighLow(index, open, high, low);
                UpdatePoint(index, close, metadata, true);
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
                _openColumn.Insert(index, open);
                _highColumn.Insert(index, high);
                _lowColumn.Insert(index, low);
                InsertPoint(index, x, close, metadata);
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
                _highColumn.InsertRange(startIndex, high);
                _lowColumn.InsertRange(startIndex, low);
                InsertPoints(startIndex, x, close, metadata);
            }
        }

        public override IRange GetWindowedYRange(IndexRange xIndexRange, bool getPositiveRange)
        {
            return GetWindowedRange(xIndexRange, getPositiveRange, _highColumn, _lowColumn);
        }

        protected override IPointSeries NewPointSeries()
        {
            return new OhlcPointSeries(0);
        }

        /// <summary>
        /// Resamples X and the close values, then gives each resampled point the open, high and
        /// low of its data point.
        /// </summary>
        protected override void Resample(IPointResampler<TX, TY> resampler, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
        {
            base.Resample(resampler, resamplingParams, resamplingMode, pointSeries);
            var ohlcPoints = (OhlcPointSeries)pointSeries;
            CopyAtIndexes(ohlcPoints, _openColumn, ohlcPoints.OpenValues);
            CopyAtIndexes(ohlcPoints, _highColumn, ohlcPoints.HighValues);
            CopyAtIndexes(ohlcPoints, _lowColumn, ohlcPoints.LowValues);
        }

        public override IDataSeries<TX, TY> Clone()
        {
            lock (SyncRoot)
            {
                var clone = new OhlcDataSeries<TX, TY>(Count)
                {
                    SeriesName = SeriesName,
                    AcceptsUnsortedData = AcceptsUnsortedData,
                };
                clone.Append(XValues.ToArray(), _openColumn.ToArray(), _highColumn.ToArray(), _lowColumn.ToArray(), YValues.ToArray(), HasMetadata ? Metadata.ToArray() : null);
                return clone;
            }
        }

        private void SetOpenHighLow(int index, TY open, TY high, TY low)
        {
            _openColumn[index] = open;
            _highColumn[index] = high;
            _lowColumn[index] = low;
        }
    }
}
