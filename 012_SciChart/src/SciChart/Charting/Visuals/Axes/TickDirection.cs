/*
 * A direction value with only two members, Right and Left.
 */
namespace SciChart.Charting.Visuals.Axes
{
   public enum TickDirection
   {
       Right,
       Left
   }
}
