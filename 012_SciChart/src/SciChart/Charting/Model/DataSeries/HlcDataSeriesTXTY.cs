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
    /// A DataSeries of X, Y (the close), High and Low points, with optional metadata per point.
    /// Used with HLC bars and error bars.
    /// </summary>
    public class HlcDataSeries<TX, TY> : HighLowDataSeries<TX, TY>, IHlcDataSeries<TX, TY>
        where TX : IComparable
        where TY : IComparable
    {
        public HlcDataSeries()
            : this(0)
        {
        }

        public HlcDataSeries(int capacity)
            : base(capacity)
        {
        }

        public override DataSeriesType DataSeriesType
        {
            get { return DataSeriesType.Hlc; }
        }

        IList IHlcDataSeries.HighValues
        {
            get { return (IList)HighColumn; }
        }

        IList IHlcDataSeries.LowValues
        {
            get { return (IList)LowColumn; }
        }

        public void Append(TX x, TY y, TY high, TY low)
        {
            Append(x, y, high, low, null);
        }

        public void Append(TX x, TY y, TY high, TY low, IPointMetadata metadata)
        {
            lock (SyncRoot)
            {
                AppendPoint(x, y, high, low, metadata);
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
                AppendRange(x, y, high, low, metadata);
            }
        }

        public void Update(int index, TY y, TY high, TY low)
        {
            lock (SyncRoot)
            {
                UpdatePoint(index, y, high, low, null, false);
            }
        }

        public void Update(int index, TY y, TY high, TY low, IPointMetadata metadata)
        {
            lock (SyncRoot)
            {
                UpdatePoint(index, y, high, low, metadata, true);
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
                InsertPoint(index, x, y, high, low, metadata);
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
                InsertPoints(startIndex, x, y, high, low, metadata);
            }
        }

        /// <summary>
        /// The range of the high and low values of the whole series. Whether they lie along X
        /// (<paramref name="isRelativeToX"/>, as horizontal error bars) or along Y, the range is
        /// the same; the flag only tells the caller which axis it belongs to.
        /// </summary>
        public IRange GetHighLowValuesRange(bool getPositiveRange, bool isRelativeToX)
        {
            return GetWindowedRange(new IndexRange(0, Count - 1), getPositiveRange, HighColumn, LowColumn);
        }

        public IRange GetHighLowValuesRange(IRange xRange, bool getPositiveRange, bool isRelativeToX)
        {
            return GetWindowedRange(GetIndicesRange(xRange), getPositiveRange, HighColumn, LowColumn);
        }

        public IRange GetCloseValuesRange(IRange xRange, bool getPositiveRange)
        {
            return GetWindowedRange(GetIndicesRange(xRange), getPositiveRange, YValues);
        }

        /// <summary>
        /// The point at an index with its high, low and close; the high and low are also its
        /// error ends, which the error-bar hit test and series info read.
        /// </summary>
        public override HitTestInfo ToHitTestInfo(int index)
        {
            lock (SyncRoot)
            {
                var hitTestInfo = base.ToHitTestInfo(index);
                if (!hitTestInfo.IsEmpty())
                {
                    hitTestInfo.ErrorHigh = hitTestInfo.HighValue;
                    hitTestInfo.ErrorLow = hitTestInfo.LowValue;
                }

                return hitTestInfo;
            }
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
                clone.Append(XValues.ToArray(), YValues.ToArray(), HighColumn.ToArray(), LowColumn.ToArray(), HasMetadata ? Metadata.ToArray() : null);
                return clone;
            }
        }
    }
}
