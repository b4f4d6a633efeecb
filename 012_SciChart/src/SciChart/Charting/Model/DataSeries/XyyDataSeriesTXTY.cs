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
    /// A DataSeries of X, Y, Y1 points, with optional metadata per point. Used with band series;
    /// its Y range covers both Y columns.
    /// </summary>
    public class XyyDataSeries<TX, TY> : DataSeries<TX, TY>, IXyyDataSeries<TX, TY>
        where TX : IComparable
        where TY : IComparable
    {
        private readonly ISciList<TY> _y1Column;

        public XyyDataSeries()
            : this(0)
        {
        }

        public XyyDataSeries(int capacity)
            : base(capacity)
        {
            _y1Column = AddColumn<TY>(capacity);
        }

        public override DataSeriesType DataSeriesType
        {
            get { return DataSeriesType.Xyy; }
        }

        public IList<TY> Y1Values
        {
            get { return _y1Column; }
        }

        IList IXyyDataSeries.Y1Values
        {
            get { return (IList)_y1Column; }
        }

        public void Append(TX x, TY y0, TY y1)
        {
            Append(x, y0, y1, null);
        }

        public void Append(TX x, TY y0, TY y1, IPointMetadata metadata)
        {
            lock (SyncRoot)
            {
                _y1Column.Add(y1);
                AppendPoint(x, y0, metadata);
            }
        }

        public void Append(IEnumerable<TX> x, IEnumerable<TY> y0, IEnumerable<TY> y1)
        {
            Append(x, y0, y1, null);
        }

        public void Append(IEnumerable<TX> x, IEnumerable<TY> y0, IEnumerable<TY> y1, IEnumerable<IPointMetadata> metadata)
        {
            lock (SyncRoot)
            {
                _y1Column.AddRange(y1);
                AppendRange(x, y0, metadata);
            }
        }

        public void Update(int index, TY y0, TY y1)
        {
            lock (SyncRoot)
            {
                _y1Column[index] = y1;
                UpdatePoint(index, y0, null, false);
            }
        }

        public void Update(int index, TY y0, TY y1, IPointMetadata metadata)
        {
            lock (SyncRoot)
            {
                _y1Column[index] = y1;
                UpdatePoint(index, y0, metadata, true);
            }
        }

        public void Insert(int index, TX x, TY y0, TY y1)
        {
            Insert(index, x, y0, y1, null);
        }

        public void Insert(int index, TX x, TY y0, TY y1, IPointMetadata metadata)
        {
            lock (SyncRoot)
            {
                _y1Column.Insert(index, y1);
                InsertPoint(index, x, y0, metadata);
            }
        }

        public void InsertRange(int startIndex, IEnumerable<TX> x, IEnumerable<TY> y0, IEnumerable<TY> y1)
        {
            InsertRange(startIndex, x, y0, y1, null);
        }

        public void InsertRange(int startIndex, IEnumerable<TX> x, IEnumerable<TY> y0, IEnumerable<TY> y1, IEnumerable<IPointMetadata> metadata)
        {
            lock (SyncRoot)
            {
                _y1Column.InsertRange(startIndex, y1);
                InsertPoints(startIndex, x, y0, metadata);
            }
        }

        public override IRange GetWindowedYRange(IndexRange xIndexRange, bool getPositiveRange)
        {
            return GetWindowedRange(xIndexRange, getPositiveRange, YValues, _y1Column);
        }

        protected override IPointSeries NewPointSeries()
        {
            return new XyyPoint2DSeries(0);
        }

        protected override void Resample(IPointResampler<TX, TY> resampler, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
        {
            resampler.Execute(XValues, YValues, _y1Column, resamplingParams, resamplingMode, resamplingMode, (IXyyPointSeries)pointSeries);
        }

        public override HitTestInfo ToHitTestInfo(int index)
        {
            lock (SyncRoot)
            {
                var hitTestInfo = base.ToHitTestInfo(index);
                if (!hitTestInfo.IsEmpty())
                {
                    hitTestInfo.Y1Value = _y1Column[index];
                }
                return hitTestInfo;
            }
        }

        public override IDataSeries<TX, TY> Clone()
        {
            lock (SyncRoot)
            {
                var clone = new XyyDataSeries<TX, TY>(Count)
                {
                    SeriesName = SeriesName,
                    AcceptsUnsortedData = AcceptsUnsortedData,
                };
                clone.Append(XValues.ToArray(), YValues.ToArray(), _y1Column.ToArray(), HasMetadata ? Metadata.ToArray() : null);
                return clone;
            }
        }
    }
}
