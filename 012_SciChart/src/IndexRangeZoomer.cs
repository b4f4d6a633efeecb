using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

internal class IndexRangeZoomer : AxisInteractivityHelper
{
    public IndexRangeZoomer(ICoordinateCalculator<double> coordCalc) : base(coordCalc)
    {
    }

    public override IRange ZoomBy(IRange initialRange, double minFraction, double maxFraction)
    {
        IRange range = initialRange;
        IndexRange range2 = initialRange as IndexRange;
        if (range2 != null)
        {
            IndexRange range3 = (IndexRange) initialRange;
            int num = range3.Diff;
            bool isEmpty = num == 0;
            bool flag = minFraction > 0.0;
            // An empty range scales from its own bounds instead of the zero width.
            int num2 = (int) (maxFraction * (isEmpty ? range3.Max : num)).RoundOff();
            int num3 = (int) (minFraction * (isEmpty ? range3.Min : num)).RoundOff();
            // If a nonzero fraction rounds to 0, the edge still moves by one index, so the zoom
            // always has an effect. With Min 10, Max 20 and maxFraction 0.04, 0.4 rounds to 0 and
            // the step becomes 1, or -1 when minFraction is not positive.
            num2 = range3.Max + (((num2 != 0) || (maxFraction == 0.0)) ? num2 : (flag ? 1 : -1));
            num3 = range3.Min - (((num3 != 0) || (minFraction == 0.0)) ? num3 : (flag ? 1 : -1));
            // The bounds are swapped if they cross, so Min never exceeds Max.
            if (num2 < num3)
            {
                ValueSwapper.Swap(ref num3, ref num2);
            }
            // When both bounds meet, the original range is returned unchanged.
            if (num2 > num3)
            {
                range = new IndexRange(num3, num2);
            }
        }
        return range;
    }
}
