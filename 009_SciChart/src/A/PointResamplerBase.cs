/*
 * Resamples a two-Y-column series by running the single-column Execute twice, once for Y1 and once
 * for Y, each time over a Point2DSeries built from the target's X values and indexes. Subclasses
 * supply only the single-column resampling.
 */
using SciChart.Data.Model;
using SciChart.Data.Numerics;
using SciChart.Data.Numerics.PointResamplers;
using System;
using System.Collections.Generic;

namespace A
{
  internal abstract class PointResamplerBase<TX, TY> : YVB, IPointResampler<TX, TY> where TX : IComparable where TY : IComparable
  {
    public abstract void Execute(IList<TX> xColumn, IList<TY> yColumn, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries);

    public virtual void Execute(IList<TX> xColumn, IList<TY> yColumn, IList<TY> y1Column, ResamplingParams resamplingParams, ResamplingMode resamplingMode, ResamplingMode resamplingMode1, IXyyPointSeries pointSeries)
    {
      // The Y1 pass runs first and uses resamplingMode1.
      Point2DSeries point2DSeries = new Point2DSeries(pointSeries.XValues, pointSeries.Y1Values, pointSeries.Indexes);
      this.Execute(xColumn, y1Column, resamplingParams, resamplingMode1, (IPointSeries) point2DSeries);
      // The Y pass uses the same XValues and Indexes as the Y1 pass, with resamplingMode.
      Point2DSeries yPoint2DSeries = new Point2DSeries(pointSeries.XValues, pointSeries.YValues, pointSeries.Indexes);
      this.Execute(xColumn, yColumn, resamplingParams, resamplingMode, (IPointSeries) yPoint2DSeries);
    }
  }
}
