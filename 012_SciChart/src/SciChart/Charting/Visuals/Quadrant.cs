/*
 * The four quadrants, listed clockwise starting from top-right.
 */
namespace SciChart.Charting.Visuals
{
   public enum Quadrant
   {
       TopRight,
       BottomRight,
       BottomLeft,
       TopLeft
   }
}
