using System;
using System.Collections.Generic;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Data.Model;
using SciChart.Data.Numerics;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// A DataSeries whose points carry a high and a low value beside X and Y (the close): the base
    /// of the HLC and OHLC series. Its Y range spans the lows to the highs.
    /// </summary>
    public abstract class HighLowDataSeries<TX, TY> : DataSeries<TX, TY>
        where TX : IComparable
        where TY : IComparable
    {
        protected readonly ISciList<TY> HighColumn;
        protected readonly ISciList<TY> LowColumn;

        protected HighLowDataSeries(int capacity)
            : base(capacity)
        {
            HighColumn = AddColumn<TY>(capacity);
            LowColumn = AddColumn<TY>(capacity);
        }

        public IList<TY> HighValues
        {
            get { return HighColumn; }
        }

        public IList<TY> LowValues
        {
            get { return LowColumn; }
        }

        /// <summary>
        /// Appends a point with its high and low; the callers hold the lock.
        /// </summary>
        protected void AppendPoint(TX x, TY y, TY high, TY low, IPointMetadata metadata)
        {
            HighColumn.Add(high);
            LowColumn.Add(low);
            AppendPoint(x, y, metadata);
        }

        protected void AppendRange(IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<TY> high, IEnumerable<TY> low, IEnumerable<IPointMetadata> metadata)
        {
            HighColumn.AddRange(high);
            LowColumn.AddRange(low);
            AppendRange(x, y, metadata);
        }

        protected void UpdatePoint(int index, TY y, TY high, TY low, IPointMetadata metadata, bool updateMetadata)
        {
            HighColumn[index] = high;
            LowColumn[index] = low;
            UpdatePoint(index, y, metadata, updateMetadata);
        }

        protected void InsertPoint(int index, TX x, TY y, TY high, TY low, IPointMetadata metadata)
        {
            HighColumn.Insert(index, high);
            LowColumn.Insert(index, low);
            InsertPoint(index, x, y, metadata);
        }

        protected void InsertPoints(int startIndex, IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<TY> high, IEnumerable<TY> low, IEnumerable<IPointMetadata> metadata)
        {
            HighColumn.InsertRange(startIndex, high);
            LowColumn.InsertRange(startIndex, low);
            InsertPoints(startIndex, x, y, metadata);
        }

        public override IRange GetWindowedYRange(IndexRange xIndexRange, bool getPositiveRange)
        {
            return GetWindowedRange(xIndexRange, getPositiveRange, HighColumn, LowColumn);
        }

        protected override IPointSeries NewPointSeries()
        {
            return new HlcPointSeries(0);
        }

        /// <summary>
        /// The point at an index with its high, low and close (its Y).
        /// </summary>
        public override HitTestInfo ToHitTestInfo(int index)
        {
            lock (SyncRoot)
            {
                var hitTestInfo = base.ToHitTestInfo(index);
                if (!hitTestInfo.IsEmpty())
                {
                    hitTestInfo.HighValue = HighColumn[index];
                    hitTestInfo.LowValue = LowColumn[index];
                    hitTestInfo.CloseValue = YValues[index];
                }

                return hitTestInfo;
            }
        }

        /// <summary>
        /// Resamples X and Y, then gives each resampled point the high and low of its data point.
        /// </summary>
        protected override void Resample(IPointResampler<TX, TY> resampler, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
        {
            base.Resample(resampler, resamplingParams, resamplingMode, pointSeries);
            var hlcPoints = (HlcPointSeries)pointSeries;
            CopyAtIndexes(hlcPoints, HighColumn, hlcPoints.HighValues);
            CopyAtIndexes(hlcPoints, LowColumn, hlcPoints.LowValues);
        }
    }
}
