/*
 * Resamples each Y column of an XYY point series in turn through the single-column abstract
 * Execute. Each pass wraps the series' shared XValues and Indexes together with one of its Y
 * arrays in a Point2DSeries. The pass for Y1 (yColumn1 with resamplingMode1) runs first, and the
 * pass for Y (yColumn with resamplingMode) runs second. Both passes use the same xColumn and
 * resamplingParams.
 */
using System;
using System.Collections.Generic;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// Optimized class to perform resampling of data in two lists, XColumn and YColumn.
    /// </summary>
    public abstract partial class PointResamplerBase<TX, TY> : PointResamplerBase, IPointResampler<TX, TY>
        where TX : IComparable
        where TY : IComparable
    {
        public abstract void Execute(IList<TX> xColumn, IList<TY> yColumn, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries);

        public virtual void Execute(IList<TX> xColumn, IList<TY> yColumn, IList<TY> yColumn1, ResamplingParams resamplingParams,
            ResamplingMode resamplingMode, ResamplingMode resamplingMode1, IXyyPointSeries pointSeries)
        {
            Point2DSeries series = new Point2DSeries(pointSeries.XValues, pointSeries.Y1Values, pointSeries.Indexes);
            Execute(xColumn, yColumn1, resamplingParams, resamplingMode1, series);

            var resampledSeries = new Point2DSeries(pointSeries.XValues, pointSeries.YValues, pointSeries.Indexes);
            Execute(xColumn, yColumn, resamplingParams, resamplingMode, resampledSeries);
        }
    }
}
