/*
 * Draws labels at locations onto an ITexture2D for a given viewport size, with labels and
 * locations passed as separate lists.
 */
using System.Collections.Generic;
using System.Windows;
using SciChart.Charting.Numerics.TickProviders;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.Experimental
{
   public interface ITextDrawingStrategy
   {
        void DrawText(IList<string> labels, IList<Point> locations, ITexture2D texture, Size viewportSize);
    }
}
