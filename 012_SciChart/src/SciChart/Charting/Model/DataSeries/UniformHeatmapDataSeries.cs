using System;
using SciChart.Charting.Model.DataSeries.Heatmap2DArrayDataSeries;
using SciChart.Data.Numerics.GenericMath;

namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// A heatmap whose cells are all of one size: column x spans xStart + x * xStep to
    /// xStart + (x + 1) * xStep, and row y likewise from yStart by yStep.
    /// </summary>
    public class UniformHeatmapDataSeries<TX, TY, TZ> : NonUniformHeatmapDataSeries<TX, TY, TZ>, IUniformHeatmapDataSeries
        where TX : IComparable
        where TY : IComparable
        where TZ : IComparable
    {
        private static readonly IMath<TX> XMath = GenericMathExt<TX>.Math;
        private static readonly IMath<TY> YMath = GenericMathExt<TY>.Math;

        public UniformHeatmapDataSeries(TZ[,] zValues, TX xStart, TX xStep, TY yStart, TY yStep, IPointMetadata[,] metadata = null)
            : base(zValues, x => XMath.Add(xStart, XMath.Mult(xStep, x)), y => YMath.Add(yStart, YMath.Mult(yStep, y)), metadata)
        {
            XStart = xStart;
            XStep = xStep;
            YStart = yStart;
            YStep = yStep;
        }

        public IComparable XStart { get; }

        public IComparable XStep { get; }

        public IComparable YStart { get; }

        public IComparable YStep { get; }

        public override bool DataIsEvenlySpaced
        {
            get { return true; }
        }
    }
}
