namespace SciChart.Charting.Visuals.Axes
{
   /// <summary>
   /// Indicates the Type of gridlines to draw
   /// </summary>
   public enum GridLinesType
   {
       /// <summary>
       /// Grid lines are drawn as normal, Horizontal and Vertical
       /// </summary>
       SpiderWeb,
       /// <summary>
       /// Grid lines are drawn concentric circles
       /// </summary>
       Circular,
       /// <summary>
       /// No GridLines are drawn
       /// </summary>
       None,
   }
}
