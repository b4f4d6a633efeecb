/*
 * The obsolete single-type form of the heatmap series over a 2D array, in which all three type
 * arguments of the base are the same TAllPoints.
 */
using SciChart.Charting.Model.DataSeries;
using System;

namespace SciChart.Charting.Model.DataSeries
{
    [Obsolete("The Heatmap2DArrayDataSeries has been made obsolete in v5. Please use the FastNonUniformHeatmapRenderableSeries or FastUniformHeatmapRenderableSeries type going forward")]
    public class Heatmap2DArrayDataSeries<TAllPoints> : Heatmap2DArrayDataSeries<TAllPoints, TAllPoints, TAllPoints> where TAllPoints : IComparable
    {
        /// <summary>
        /// Hands the array and the two int-to-value mappings for X and Y to the base constructor
        /// unchanged.
        /// </summary>
        public Heatmap2DArrayDataSeries(TAllPoints[,] array2D, Func<int, TAllPoints> xMapping, Func<int, TAllPoints> yMapping) : base (array2D, xMapping, yMapping)
        {
        }

    }
}
