/*
 * Builds a BPC render context that draws into an Image through a WriteableBitmap, sharing the
 * given texture and font caches.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using SciChart.Drawing;
using SciChart.Drawing.Common;

namespace A
{
    internal static class WriteableBitmapExtensions
    {
        internal static BPC CreateRenderContext(this WriteableBitmap bitmap, Image image, TextureCache textureCache, Dictionary<FontCacheKey, ISprite2D> fontCache)
        {
            // Size comes from pixel counts, not DPI-scaled units: an 800×600 bitmap yields
            // Size(800, 600).
            return new BPC(image, bitmap, new Size((double)bitmap.PixelWidth, (double)bitmap.PixelHeight), textureCache, fontCache);
        }
    }
}
