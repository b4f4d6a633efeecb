/*
 * A text drawing strategy that records every label as red Verdana FormattedText of size 10 in one
 * DrawingVisual. It renders that visual to a viewport-sized RenderTargetBitmap and copies the
 * pixels into the texture as one int per pixel.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.Experimental
{
    public class WpfBitmapTextDrawingStrategy : ITextDrawingStrategy
    {
        public void DrawText(IList<string> labels, IList<Point> locations, ITexture2D texture, Size viewportSize)
        {
            var width = (int)viewportSize.Width;
            var height = (int)viewportSize.Height;

            var drawingVisual = new DrawingVisual();

            using (var drawingContext = drawingVisual.RenderOpen())
            {
                for (var i = 0; i < labels.Count; ++i)
                {
                    drawingContext.DrawText(new FormattedText(labels[i], CultureInfo.InvariantCulture, FlowDirection.LeftToRight,
                        new Typeface("Verdana"), 10, new SolidColorBrush(Colors.Red)), locations[i]);
                }
            }

            // A new bitmap is made on each call, so no clearing is needed, and text outside it is
            // clipped.
            var bitmap = new RenderTargetBitmap(width, height, BitmapTextDrawingStrategy.DpiX, BitmapTextDrawingStrategy.DpiY, PixelFormats.Pbgra32);
            bitmap.Render(drawingVisual);
            // A stride of width * 4 bytes suits Pbgra32, so each int holds one pixel and the rows
            // are packed without padding.
            var pixels = new int[width * height];
            bitmap.CopyPixels(pixels, width * 4, 0);

            texture.SetData(pixels);
        }
    }
}
