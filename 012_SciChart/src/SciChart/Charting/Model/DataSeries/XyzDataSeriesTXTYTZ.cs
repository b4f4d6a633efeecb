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
    /// A DataSeries of X, Y, Z points, with optional metadata per point. Used with bubble series,
    /// where Z gives the size of each bubble.
    /// </summary>
    public class XyzDataSeries<TX, TY, TZ> : DataSeries<TX, TY>, IXyzDataSeries<TX, TY, TZ>
        where TX : IComparable
        where TY : IComparable
        where TZ : IComparable
    {
        private readonly ISciList<TZ> _zColumn;

        public XyzDataSeries()
            : this(0)
        {
        }

        public XyzDataSeries(int capacity)
            : base(capacity)
        {
            _zColumn = AddColumn<TZ>(capacity);
        }

        public override DataSeriesType DataSeriesType
        {
            get { return DataSeriesType.Xyz; }
        }

        public IList<TZ> ZValues
        {
            get { return _zColumn; }
        }

        IList IXyzDataSeries.ZValues
        {
            get { return (IList)_zColumn; }
        }

        /// <summary>
        /// The smallest to the largest Z value; undefined for an empty series.
        /// </summary>
        public IRange ZRange
        {
            get
            {
                lock (SyncRoot)
                {
                    if (Count == 0)
                    {
                        return DoubleRange.UndefinedRange;
                    }
                    TZ min, max;
                    _zColumn.GetMinMax(out min, out max);
                    return RangeFactory.NewRange(min, max);
                }
            }
        }

        public void Append(TX x, TY y, TZ z)
        {
            Append(x, y, z, null);
        }

        public void Append(TX x, TY y, TZ z, IPointMetadata metadata)
        {
            lock (SyncRoot)
            {
                _zColumn.Add(z);
                AppendPoint(x, y, metadata);
            }
        }

        public void Append(IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<TZ> z)
        {
            Append(x, y, z, null);
        }

        public void Append(IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<TZ> z, IEnumerable<IPointMetadata> metadata)
        {
            lock (SyncRoot)
            {
                _zColumn.AddRange(z);
                AppendRange(x, y, metadata);
            }
        }

        public void Update(int index, TY y, TZ z)
        {
            lock (SyncRoot)
            {
                _zColumn[index] = z;
                UpdatePoint(index, y, null, false);
            }
        }

        public void Update(int index, TY y, TZ z, IPointMetadata metadata)
        {
            lock (SyncRoot)
            {
                _zColumn[index] = z;
                UpdatePoint(index, y, metadata, true);
            }
        }

        public void Insert(int index, TX x, TY y, TZ z)
        {
            Insert(index, x, y, z, null);
        }

        public void Insert(int index, TX x, TY y, TZ z, IPointMetadata metadata)
        {
            lock (SyncRoot)
            {
                _zColumn.Insert(index, z);
                InsertPoint(index, x, y, metadata);
            }
        }

        public void InsertRange(int startIndex, IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<TZ> z)
        {
            InsertRange(startIndex, x, y, z, null);
        }

        public void InsertRange(int startIndex, IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<TZ> z, IEnumerable<IPointMetadata> metadata)
        {
            lock (SyncRoot)
            {
                _zColumn.InsertRange(startIndex, z);
                InsertPoints(startIndex, x, y, metadata);
            }
        }

        protected override IPointSeries NewPointSeries()
        {
            return new XyzPointSeries(0);
        }

        /// <summary>
        /// Resamples X and Y, then gives each resampled point the Z value of its data point.
        /// </summary>
        protected override void Resample(IPointResampler<TX, TY> resampler, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
        {
            base.Resample(resampler, resamplingParams, resamplingMode, pointSeries);
            var zPoints = ((XyzPointSeries)pointSeries).ZPoints;
            zPoints.Clear();
            for (int i = 0; i < pointSeries.Count; i++)
            {
                zPoints.Add(_zColumn[pointSeries.Indexes[i]]);
            }
        }

        public override HitTestInfo ToHitTestInfo(int index)
        {
            lock (SyncRoot)
            {
                var hitTestInfo = base.ToHitTestInfo(index);
                if (!hitTestInfo.IsEmpty())
                {
                    hitTestInfo.ZValue = _zColumn[index];
                }
                return hitTestInfo;
            }
        }

        public override IDataSeries<TX, TY> Clone()
        {
            lock (SyncRoot)
            {
                var clone = new XyzDataSeries<TX, TY, TZ>(Count)
                {
                    SeriesName = SeriesName,
                    AcceptsUnsortedData = AcceptsUnsortedData,
                };
                clone.Append(XValues.ToArray(), YValues.ToArray(), _zColumn.ToArray(), HasMetadata ? Metadata.ToArray() : null);
                return clone;
            }
        }
    }
}
