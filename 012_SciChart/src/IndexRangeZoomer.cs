/*
 * Zooms an IndexRange by fractions of its width, keeping whole indices and moving at least one
 * step when a fraction is nonzero. Other range types, and results with no width, return the
 * initial range.
 */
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
        IndexRange indexRange = initialRange as IndexRange;
        if (indexRange != null)
        {
            int diff = indexRange.Diff;
            bool isEmpty = diff == 0;
            bool isMinFractionPositive = minFraction > 0.0;
            int max = (int) (maxFraction * (isEmpty ? indexRange.Max : diff)).RoundOff();
            int min = (int) (minFraction * (isEmpty ? indexRange.Min : diff)).RoundOff();
            // If rounding erased a nonzero fraction, a step of 1 is forced, signed by minFraction.
            // For example, 10..20 with both fractions 0.01 rounds 0.1 to 0, so the result is
            // 9..21, while 0.2 gives 8..22.
            max = indexRange.Max + (((max != 0) || (maxFraction == 0.0)) ? max : (isMinFractionPositive ? 1 : -1));
            min = indexRange.Min - (((min != 0) || (minFraction == 0.0)) ? min : (isMinFractionPositive ? 1 : -1));
            if (max < min)
            {
                ValueSwapper.Swap(ref min, ref max);
            }
            if (max > min)
            {
                range = new IndexRange(min, max);
            }
        }
        return range;
    }
}
