/*
 * An immutable pair of double endpoints, x1,y1 to x2,y2. DashedLineEnumerator yields one per dash,
 * or one for a whole undashed line.
 */
using SciChart.Drawing.Common;

namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    internal struct LineSegment2D
    {
        internal readonly double x1;
        internal readonly double y1;
        internal readonly double x2;
        internal readonly double y2;

        internal LineSegment2D(double x1, double y1, double x2, double y2)
        {
            this.x1 = x1;
            this.y1 = y1;
            this.x2 = x2;
            this.y2 = y2;
        }
    }
}
