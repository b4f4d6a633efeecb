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
