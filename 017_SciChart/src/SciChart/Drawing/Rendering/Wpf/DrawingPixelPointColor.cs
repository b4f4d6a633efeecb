/*
 * Pixel-point colour type adding nothing to OrdinalPixelPointColor, passing coordinates and
 * texture format straight through.
 */
#region Dependency Files
using System.Windows.Media;
using SciChart.Drawing.Common;
#endregion

namespace SciChart.Drawing.Rendering.Wpf
{
    internal class DrawingPixelPointColor : OrdinalPixelPointColor
    {
        public DrawingPixelPointColor(int x, int y, TextureFormats format)
            : base(x, y, format) 
        { 
        }
    }
}
