/*
 * Rendering priority levels, from Immediate through Normal to Low, plus Manual.
 */
namespace SciChart.Charting.Visuals
{
   public enum RenderPriority
   {
       Immediate,
       Normal,
       Low,
       Manual
   }
}
