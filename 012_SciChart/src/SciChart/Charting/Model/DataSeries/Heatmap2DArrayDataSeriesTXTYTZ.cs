using System;

namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// The heatmap data series of before version 5: a 2D array whose cell edges come from two
    /// index-to-value mappings, as the <see cref="NonUniformHeatmapDataSeries{TX,TY,TZ}"/> it is.
    /// </summary>
    public class Heatmap2DArrayDataSeries<TX, TY, TZ> : NonUniformHeatmapDataSeries<TX, TY, TZ>
        where TX : IComparable
        where TY : IComparable
        where TZ : IComparable
    {
        public Heatmap2DArrayDataSeries(TZ[,] array2D, Func<int, TX> xMapping, Func<int, TY> yMapping)
            : base(array2D, xMapping, yMapping)
        {
        }
    }
}
