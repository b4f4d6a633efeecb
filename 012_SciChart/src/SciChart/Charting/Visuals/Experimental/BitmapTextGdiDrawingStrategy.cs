/*
 * A variant of the bitmap text strategy that draws labels with GDI+ directly into the
 * WriteableBitmap's back buffer. It wraps that memory in a System.Drawing Bitmap with the same
 * size, stride and premultiplied 32-bit format.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Brush = System.Windows.Media.Brush;
using Point = System.Windows.Point;
using FontFamily = System.Drawing.FontFamily;

namespace SciChart.Charting.Visuals.Experimental
{
    public class BitmapTextGdiDrawingStrategy : BitmapTextDrawingStrategy
    {
        public BitmapTextGdiDrawingStrategy(int fontSize, Brush foreBrush, Brush backBrush) : base(fontSize, foreBrush, backBrush)
        {
        }

        protected override void DrawText(IList<string> labels, IList<Point> locations)
        {
            // The back buffer stays locked while GDI+ writes into it through the wrapping Bitmap.
            _bitmap.Lock();
            using (var surface = new Bitmap(_bitmap.PixelWidth, _bitmap.PixelHeight, _bitmap.BackBufferStride, System.Drawing.Imaging.PixelFormat.Format32bppPArgb, _bitmap.BackBuffer))
            {
                using (var graph = Graphics.FromImage(surface))
                {
                    for( var i = 0; i < labels.Count; ++i )
                    {
                        var point = new System.Drawing.PointF( (float)locations[i].X, (float)locations[i].Y );
                        // The font and brush are fixed here, so the size and brushes passed to the
                        // constructor do not affect these labels.
                        graph.DrawString( labels[i], new Font( FontFamily.GenericSerif, 10 ), new SolidBrush( System.Drawing.Color.Red ), point );
                    }
                }
            }
            // The whole bitmap is marked dirty before unlocking so WPF picks up the GDI+ writes.
            _bitmap.AddDirtyRect(new Int32Rect(0, 0, _bitmap.PixelWidth, _bitmap.PixelHeight));
            _bitmap.Unlock();
        }
    }
}
