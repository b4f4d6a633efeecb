/*
 * Interfaces for resamplers that reduce raw data columns into an IPointSeries. Resamplers take the
 * data, the ResamplingParams and a ResamplingMode, and write the result into the series they are
 * given.
 */
using System.Collections.Generic;
using SciChart.Charting.Numerics;
using SciChart.Data.Model;

#pragma warning disable 1591 // "Missing XML comment for publicly visible type or member"

namespace SciChart.Data.Numerics.PointResamplers
{
    public interface IPointResampler<TX, TY> 
        where TX : System.IComparable where TY : System.IComparable
    {
        void Execute(IList<TX> xColumn, IList<TY> yColumn, ResamplingParams resamplingParams, ResamplingMode resamplingMode, 
            IPointSeries pointSeries);
        /// <summary>
        /// The XYY overload takes a separate mode for each Y column, so the two columns can be
        /// reduced differently.
        /// </summary>
        void Execute(IList<TX> xColumn, IList<TY> yColumn, IList<TY> yColumn1, ResamplingParams resamplingParams, 
            ResamplingMode resamplingMode, ResamplingMode resamplingMode1, IXyyPointSeries pointSeries);
    }

    public interface IUniformPointResampler<TY> where TY : System.IComparable
    {
        /// <summary>
        /// X is given only as a start and a step, so just the Y column is passed.
        /// </summary>
        void Execute(double xStart, double xStep, IList<TY> yColumn, IPointSeries pointSeries,
            ResamplingParams resamplingParams);
    }
}
