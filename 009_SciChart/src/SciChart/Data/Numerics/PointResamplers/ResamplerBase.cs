using System;
using System.Collections.Generic;
using System.Linq;
using SciChart.Data.Model;
using SciChart.Data.Numerics.CoordinateCalculators;

namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// This is the base class for all Resamplers in SciChart.
    /// All Resampler classes must derive from here and implement the method Execute() to work with SciChart
    /// </summary>
    internal abstract class ResamplerBase<TX, TY> : BaseObject, IPointResampler<TX, TY> where TX : IComparable where TY : IComparable
    {
        /// <summary>
        /// Override to perform resampling on a standard 2D Point series, clipping in viewport.
        /// </summary>
        /// <param name="xColumn">XData to resample<see cref="T:System.Collections.Generic.IList`1" />.</param>
        /// <param name="yColumn">YData to resample<see cref="T:System.Collections.Generic.IList`1" />.</param>
        /// <param name="resamplingParams">Resampling parameters<see cref="T:SciChart.Data.Numerics.PointResamplers.ResamplingParams" />.</param>
        /// <param name="resamplingMode">Resampling Mode<see cref="T:SciChart.Data.Numerics.ResamplingMode" />.</param>
        /// <param name="pointSeries">Data will be added to this <see cref="T:SciChart.Data.Model.IPointSeries" />.</param>
        public abstract void Execute(IList<TX> xColumn, IList<TY> yColumn, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries);

        /// <summary>
        /// Override to perform resampling on an XYY point series, clipping in viewport.
        /// </summary>
        /// <param name="xColumn">XData to resample<see cref="T:System.Collections.Generic.IList`1" />.</param>
        /// <param name="yColumn">Y value to resample<see cref="T:System.Collections.Generic.IList`1" />.</param>
        /// <param name="y1Column">Y1 value to resample<see cref="T:System.Collections.Generic.IList`1" />.</param>
        /// <param name="resamplingParams">Resampling parameters<see cref="T:SciChart.Data.Numerics.PointResamplers.ResamplingParams" />.</param>
        /// <param name="resamplingMode">Resampling Mode for the Y values<see cref="T:SciChart.Data.Numerics.ResamplingMode" />.</param>
        /// <param name="resamplingMode1">Resampling Mode for the Y1 values<see cref="T:SciChart.Data.Numerics.ResamplingMode" />.</param>
        /// <param name="pointSeries">Data will be added to this <see cref="T:SciChart.Data.Model.IXyyPointSeries" />.</param>
        public virtual void Execute(IList<TX> xColumn, IList<TY> yColumn, IList<TY> y1Column, ResamplingParams resamplingParams, ResamplingMode resamplingMode, ResamplingMode resamplingMode1, IXyyPointSeries pointSeries)
        {
            // The XYY result is filled by two single-series passes, Y1 first and then Y. Both
            // wrappers are built from the same XValues and Indexes of pointSeries, so the two
            // passes share the horizontal values and index lists rather than each having their
            // own.
            var temp = new Point2DSeries(pointSeries.XValues, pointSeries.Y1Values, pointSeries.Indexes);
            // Y1 is reduced with resamplingMode1 rather than resamplingMode, so each column can
            // use its own mode.
            this.Execute(xColumn, y1Column, resamplingParams, resamplingMode1, temp);
            // A new wrapper is needed so the second pass targets YValues instead of Y1Values.
            temp = new Point2DSeries(pointSeries.XValues, pointSeries.YValues, pointSeries.Indexes);
            this.Execute(xColumn, yColumn, resamplingParams, resamplingMode, temp);
        }
    }
}
