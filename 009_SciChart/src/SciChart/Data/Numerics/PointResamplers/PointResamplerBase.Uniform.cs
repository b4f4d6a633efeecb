using System.Collections.Generic;
using SciChart.Data.Model;
using SciChart.Data.Numerics.GenericMath;

namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// Value reading shared by every resampler, and the routines of the uniform resamplers
    /// (Uniform*Resampler), which write Y values and indexes into a point series whose Count they
    /// have set: X follows from XStart, XStep and the index.
    /// </summary>
    public abstract partial class PointResamplerBase
    {
        /// <summary>
        /// A value read as a double; DateTime and TimeSpan as ticks.
        /// </summary>
        protected static double ToDouble<T>(T value)
        {
            return GenericMathExt<T>.Math.ToDouble(value);
        }

        /// <summary>
        /// Min and max of the Y values from start to end (exclusive); NaN values are passed over
        /// unless all are NaN.
        /// </summary>
        protected static void FindYExtremes<TYv>(IList<TYv> yValues, int start, int end, out double min, out double max, out int minIndex, out int maxIndex)
        {
            min = max = ToDouble(yValues[start]);
            minIndex = maxIndex = start;
            for (int i = start + 1; i < end; i++)
            {
                double y = ToDouble(yValues[i]);
                if (y < min || double.IsNaN(min))
                {
                    min = y;
                    minIndex = i;
                }

                if (y > max || double.IsNaN(max))
                {
                    max = y;
                    maxIndex = i;
                }
            }
        }

        /// <summary>
        /// Writes every Y of pointRange with its index, from the series' first point on.
        /// </summary>
        protected static void CopyUniformPoints<T>(T[] yValues, IPointSeries pointSeries, IndexRange pointRange)
        {
            var resampledY = pointSeries.YValues;
            var indexes = pointSeries.Indexes;
            for (int i = pointRange.Min, k = 0; i <= pointRange.Max; i++, k++)
            {
                resampledY[k] = ToDouble(yValues[i]);
                indexes[k] = i;
            }
        }

        /// <summary>
        /// Splits pointRange into columnCount columns of consecutive indexes (equal X widths, as X is
        /// uniform) and writes each column's min and max in index order: two points a column.
        /// </summary>
        protected static void ResampleUniformMinMax<T>(T[] yValues, IPointSeries pointSeries, IndexRange pointRange, int columnCount)
        {
            var resampledY = pointSeries.YValues;
            var indexes = pointSeries.Indexes;
            long count = pointRange.Diff + 1;
            for (int column = 0, k = 0; column < columnCount; column++, k += 2)
            {
                int start = pointRange.Min + (int)(count * column / columnCount);
                int end = pointRange.Min + (int)(count * (column + 1) / columnCount);
                double min, max;
                int minIndex, maxIndex;
                FindYExtremes(yValues, start, end, out min, out max, out minIndex, out maxIndex);

                bool maxFirst = maxIndex < minIndex;
                indexes[k] = maxFirst ? maxIndex : minIndex;
                resampledY[k] = maxFirst ? max : min;
                indexes[k + 1] = maxFirst ? minIndex : maxIndex;
                resampledY[k + 1] = maxFirst ? min : max;
            }
        }

        // The names the uniform resamplers call these under. The known Y range (yMin, yMax) that
        // some pass does not change which points are kept.
        protected static void ResamplingNone<T>(T[] yValues, IPointSeries pointSeries, IndexRange pointRange) => CopyUniformPoints(yValues, pointSeries, pointRange);
        protected static void ExecuteNoResampling<T>(T[] yValues, IPointSeries pointSeries, IndexRange pointRange) => CopyUniformPoints(yValues, pointSeries, pointRange);
        protected static void ResampleNone<T>(T[] yValues, IPointSeries pointSeries, IndexRange pointRange) => CopyUniformPoints(yValues, pointSeries, pointRange);
        protected static void SimpleResample<T>(T[] yValues, IPointSeries pointSeries, IndexRange pointRange) => CopyUniformPoints(yValues, pointSeries, pointRange);

        protected static void ResamplingUniform<T>(double xStart, double xStep, T[] yValues, IPointSeries pointSeries, IndexRange pointRange, int viewportWidth) => ResampleUniformMinMax(yValues, pointSeries, pointRange, viewportWidth);
        protected static void ExecuteResampleMetadataOnly<T>(double xStart, double xStep, T[] yValues, IPointSeries pointSeries, IndexRange pointRange, int viewportWidth) => ResampleUniformMinMax(yValues, pointSeries, pointRange, viewportWidth);
        protected static void ResampleYRange<T>(double xStart, double xStep, T[] yValues, IPointSeries pointSeries, IndexRange pointRange, int viewportWidth) => ResampleUniformMinMax(yValues, pointSeries, pointRange, viewportWidth);
        protected static void AlignResamplingResult<T>(double xStart, double xStep, T[] yValues, IPointSeries pointSeries, IndexRange pointRange, int viewportWidth) => ResampleUniformMinMax(yValues, pointSeries, pointRange, viewportWidth);

        protected static void ResamplingUniformMinMaxRange<T>(double xStart, double xStep, T[] yValues, T yMin, T yMax, IPointSeries pointSeries, IndexRange pointRange, int viewportWidth) => ResampleUniformMinMax(yValues, pointSeries, pointRange, viewportWidth);
        protected static void ExecuteResampleFiniteOnly<T>(double xStart, double xStep, T[] yValues, T yMin, T yMax, IPointSeries pointSeries, IndexRange pointRange, int viewportWidth) => ResampleUniformMinMax(yValues, pointSeries, pointRange, viewportWidth);
        protected static void ResampleMinMax<T>(double xStart, double xStep, T[] yValues, T yMin, T yMax, IPointSeries pointSeries, IndexRange pointRange, int viewportWidth) => ResampleUniformMinMax(yValues, pointSeries, pointRange, viewportWidth);
        protected static void AlignResamplingResult<T>(double xStart, double xStep, T[] yValues, T yMin, T yMax, IPointSeries pointSeries, IndexRange pointRange, int viewportWidth) => ResampleUniformMinMax(yValues, pointSeries, pointRange, viewportWidth);
    }
}
