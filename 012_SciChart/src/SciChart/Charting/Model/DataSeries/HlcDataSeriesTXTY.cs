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
    /// A DataSeries of X, Y (the close), High and Low points, with optional metadata per point.
    /// Used with HLC bars and error bars; its Y range covers all three Y columns.
    /// </summary>
    public class HlcDataSeries<TX, TY> : DataSeries<TX, TY>, IHlcDataSeries<TX, TY>
        where TX : IComparable
        where TY : IComparable
    {
        private readonly ISciList<TY> _highColumn;
        private readonly ISciList<TY> _lowColumn;

        public HlcDataSeries()
            : this(0)
        {
        }

        public HlcDataSeries(int capacity)
            : base(capacity)
        {
            _highColumn = AddColumn<TY>(capacity);
            _lowColumn = AddColumn<TY>(capacity);
        }

        public override DataSeriesType DataSeriesType
        {
            get { return DataSeriesType.Hlc; }
        }

        public IList<TY> HighValues
        {
            get { return _highColumn; }
        }

        public IList<TY> LowValues
        {
            get { return _lowColumn; }
        }

        IList IHlcDataSeries.HighValues
        {
            get { return (IList)_highColumn; }
        }

        IList IHlcDataSeries.LowValues
        {
            get { return (IList)_lowColumn; }
        }

        public void Append(TX x, TY y, TY high, TY low)
        {
            Append(x, y, high, low, null);
        }

        public void Append(TX x, TY y, TY high, TY low, IPointMetadata metadata)
        {
            lock (SyncRoot)
            {
                _highColumn.Add(high);
                _lowColumn.Add(low);
                AppendPoint(x, y, metadata);
            }
        }

        public void Append(IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<TY> high, IEnumerable<TY> low)
        {
            Append(x, y, high, low, null);
        }

        public void Append(IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<TY> high, IEnumerable<TY> low, IEnumerable<IPointMetadata> metadata)
        {
            lock (SyncRoot)
            {
                _highColumn.AddRange(high);
                _lowColumn.AddRange(low);
                AppendRange(x, y, metadata);
            }
        }

        public void Update(int index, TY y, TY high, TY low)
        {
            lock (SyncRoot)
            {
                _highColumn[index] = high;
                _lowColumn[index] = low;
                UpdatePoint(index, y, null, false);
            }
        }

        public void Update(int index, TY y, TY high, TY low, IPointMetadata metadata)
        {
            lock (SyncRoot)
            {
                _highColumn[index] = high;
                _lowColumn[index] = low;
                UpdatePoint(index, y, metadata, true);
            }
        }

        public void Insert(int index, TX x, TY y, TY high, TY low)
        {
            Insert(index, x, y, high, low, null);
        }

        public void Insert(int index, TX x, TY y, TY high, TY low, IPointMetadata metadata)
        {
            lock (SyncRoot)
            {
                _highColumn.Insert(index, high);
                _lowColumn.Insert(index, low);
                InsertPoint(index, x, y, metadata);
            }
        }

        public void InsertRange(int startIndex, IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<TY> high, IEnumerable<TY> low)
        {
            InsertRange(startIndex, x, y, high, low, null);
        }

        public void InsertRange(int startIndex, IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<TY> high, IEnumerable<TY> low, IEnumerable<IPointMetadata> metadata)
        {
            lock (SyncRoot)
            {
                _highColumn.InsertRange(startIndex, high);
                _lowColumn.InsertRange(startIndex, low);
                InsertPoints(startIndex, x, y, metadata);
            }
        }

        public override IRange GetWindowedYRange(IndexRange xIndexRange, bool getPositiveRange)
        {
            return GetWindowedRange(xIndexRange, getPositiveRange, YValues, _highColumn, _lowColumn);
        }

        /// <summary>
        /// The range of the high and low values of the whole series. Whether they lie along X
        /// (<paramref name="isRelativeToX"/>, as horizontal error bars) or along Y, the range is
        /// the same; the flag only tells the caller which axis it belongs to.
        /// </summary>
        public IRange GetHighLowValuesRange(bool getPositiveRange, bool isRelativeToX)
        {
            return GetWindowedRange(new IndexRange(0, Count - 1), getPositiveRange, _highColumn, _lowColumn);
        }

        public IRange GetHighLowValuesRange(IRange xRange, bool getPositiveRange, bool isRelativeToX)
        {
            return GetWindowedRange(GetIndicesRange(xRange), getPositiveRange, _highColumn, _lowColumn);
        }

        public IRange GetCloseValuesRange(IRange xRange, bool getPositiveRange)
        {
            return GetWindowedRange(GetIndicesRange(xRange), getPositiveRange, YValues);
        }

        protected override IPointSeries NewPointSeries()
        {
            return new HlcPointSeries(0);
        }

        /// <summary>
        /// Resamples X and Y, then gives each resampled point the high and low of its data point.
        /// </summary>
        protected override void Resample(IPointResampler<TX, TY> resampler, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
        {
            base.Resample(resampler, resamplingParams, resamplingMode, pointSeries);
            var hlcPoints = (HlcPointSeries)pointSeries;
            CopyAtIndexes(hlcPoints, _highColumn, hlcPoints.HighValues);
            CopyAtIndexes(hlcPoints, _lowColumn, hlcPoints.LowValues);
        }

        public override IDataSeries<TX, TY> Clone()
        {
            lock (SyncRoot)
            {
                var clone = new HlcDataSeries<TX, TY>(Count)
                {
                    SeriesName = SeriesName,
                    AcceptsUnsortedData = AcceptsUnsortedData,
                };
                clone.Append(XValues.ToArray(), YValues.ToArray(), _highColumn.ToArray(), _lowColumn.ToArray(), HasMetadata ? Metadata.ToArray() : null);
                return clone;
            }
        }
    }
}
