/*
 * Values for ITernaryAxis.AxisAlignment: Default, or the X, Y or Z alignment.
 */
namespace SciChart.Charting.Visuals.Axes
{
   public enum TernaryAxisAlignment
   {
       Default,
       XAxisAlignment,
       YAxisAlignment,
       ZAxisAlignment
   }
}
