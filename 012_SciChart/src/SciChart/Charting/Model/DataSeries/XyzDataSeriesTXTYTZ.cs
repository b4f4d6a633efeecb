/*
 * Keeps a Z value for each point in the base class's extra Column beside X and Y, for bubble
 * series. Z is reported as its own range and added to hit-test results. After X and Y are
 * resampled, each drawn point takes its Z from the data point it came from, using the source index
 * that resampling records. Clones copy all three columns while holding the series lock.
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
    /// A DataSeries of X, Y, Z points, with optional metadata per point. Used with bubble series,
    /// where Z gives the size of each bubble.
    /// </summary>
    public class XyzDataSeries<TX, TY, TZ> : ColumnDataSeries<TX, TY, TZ>, IXyzDataSeries<TX, TY, TZ>
        where TX : IComparable
        where TY : IComparable
        where TZ : IComparable
    {
        public XyzDataSeries()
            : this(0)
        {
        }

        public XyzDataSeries(int capacity)
            : base(capacity)
        {
        }

        public override DataSeriesType DataSeriesType
        {
            get { return DataSeriesType.Xyz; }
        }

        public IList<TZ> ZValues
        {
            get { return Column; }
        }

        IList IXyzDataSeries.ZValues
        {
            get { return (IList)Column; }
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
                    // An empty series has no minimum or maximum, so the undefined range is
                    // returned instead.
                    if (Count == 0)
                    {
                        return DoubleRange.UndefinedRange;
                    }
                    TZ min, max;
                    // The minimum and maximum are read from the whole Z column, not only from a
                    // visible window.
                    Column.GetMinMax(out min, out max);
                    return RangeFactory.NewRange(min, max);
                }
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
            // The base fills X, Y and the source Indexes for each drawn point; Z is looked up by
            // those indexes.
            base.Resample(resampler, resamplingParams, resamplingMode, pointSeries);
            var zPoints = ((XyzPointSeries)pointSeries).ZPoints;
            // Cleared first so that Z values from an earlier pass do not remain, and the Z list
            // ends with one entry per drawn point.
            zPoints.Clear();
            for (int i = 0; i < pointSeries.Count; i++)
            {
                // For example, if drawn point 2 came from data index 7, its Z is Column[7].
                zPoints.Add(Column[pointSeries.Indexes[i]]);
            }
        }

        public override HitTestInfo ToHitTestInfo(int index)
        {
            lock (SyncRoot)
            {
                var hitTestInfo = base.ToHitTestInfo(index);
                // Z is only filled in when the base found a point at this index; an empty result
                // is returned unchanged.
                if (!hitTestInfo.IsEmpty())
                {
                    hitTestInfo.ZValue = Column[index];
                }
                return hitTestInfo;
            }
        }

        public override IDataSeries<TX, TY> Clone()
        {
            lock (SyncRoot)
            {
                // As in the other series, capacity equals Count and the flags are copied before
                // the columns are appended.
                var clone = new XyzDataSeries<TX, TY, TZ>(Count)
                {
                    SeriesName = SeriesName,
                    AcceptsUnsortedData = AcceptsUnsortedData,
                };
                clone.Append(XValues.ToArray(), YValues.ToArray(), Column.ToArray(), HasMetadata ? Metadata.ToArray() : null);
                return clone;
            }
        }
    }
}
