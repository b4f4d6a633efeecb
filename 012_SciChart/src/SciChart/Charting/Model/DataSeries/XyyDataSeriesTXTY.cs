/*
 * Keeps a Y1 value for each point in the base class's extra Column beside X and Y, for band
 * series. The Y range, resampling, hit-test results and clones all take in that column alongside
 * Y. Resampling writes into an XyyPoint2DSeries so that Y1 travels with each drawn point.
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
    /// A DataSeries of X, Y, Y1 points, with optional metadata per point. Used with band series;
    /// its Y range covers both Y columns.
    /// </summary>
    public class XyyDataSeries<TX, TY> : ColumnDataSeries<TX, TY, TY>, IXyyDataSeries<TX, TY>
        where TX : IComparable
        where TY : IComparable
    {
        public XyyDataSeries()
            : this(0)
        {
        }

        public XyyDataSeries(int capacity)
            : base(capacity)
        {
        }

        public override DataSeriesType DataSeriesType
        {
            get { return DataSeriesType.Xyy; }
        }

        public IList<TY> Y1Values
        {
            get { return Column; }
        }

        IList IXyyDataSeries.Y1Values
        {
            get { return (IList)Column; }
        }

        public override IRange GetWindowedYRange(IndexRange xIndexRange, bool getPositiveRange)
        {
            // Both Y columns are passed in, so the range covers them over the index window: if Y
            // runs 2 to 4 and Y1 runs 0 to 6 in the window, the range is 0 to 6.
            return GetWindowedRange(xIndexRange, getPositiveRange, YValues, Column);
        }

        protected override IPointSeries NewPointSeries()
        {
            // Resample casts the point series to IXyyPointSeries, so this must return a type that
            // carries Y1 values.
            return new XyyPoint2DSeries(0);
        }

        protected override void Resample(IPointResampler<TX, TY> resampler, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
        {
            // resamplingMode is passed twice, once for Y and once for Y1.
            resampler.Execute(XValues, YValues, Column, resamplingParams, resamplingMode, resamplingMode, (IXyyPointSeries)pointSeries);
        }

        public override HitTestInfo ToHitTestInfo(int index)
        {
            lock (SyncRoot)
            {
                var hitTestInfo = base.ToHitTestInfo(index);
                // Y1 is only filled in when the base found a point at this index; an empty result
                // is returned unchanged.
                if (!hitTestInfo.IsEmpty())
                {
                    hitTestInfo.Y1Value = Column[index];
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
                // The Y1 column is copied after X and Y, in the same snapshot taken under the
                // lock.
                clone.Append(XValues.ToArray(), YValues.ToArray(), Column.ToArray(), HasMetadata ? Metadata.ToArray() : null);
                return clone;
            }
        }
    }
}
