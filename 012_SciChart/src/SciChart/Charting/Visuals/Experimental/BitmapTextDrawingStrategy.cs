/*
 * Renders text labels into a WriteableBitmap sized to the viewport and uploads its pixels to a
 * texture. The public DrawText keeps the bitmap while the viewport size is unchanged and recreates
 * it otherwise, then calls the virtual DrawText, which subclasses override to change how labels
 * reach _bitmap. The default path uses one shared TextBlock to measure and render each label into
 * its own bitmap. It then copies the visible rows straight into the back buffer, clipping them at
 * the viewport edges.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.Experimental
{
    public class BitmapTextDrawingStrategy : ITextDrawingStrategy
    {
        protected WriteableBitmap _bitmap;
        /// <summary>
        /// Reused for every label, with its Text overwritten before each measure and render.
        /// </summary>
        protected TextBlock _measuremenTextBlock;

        private int _width;
        private int _height;

        public static int DpiX = 96;
        public static int DpiY = 96;

        public BitmapTextDrawingStrategy(int fontSize, Brush foreBrush, Brush backBrush)
        {
            _measuremenTextBlock = new TextBlock {FontSize = fontSize, Foreground = foreBrush, Background = backBrush};
        }

        public void DrawText(IList<string> labels, IList<Point> locations, ITexture2D texture, Size viewportSize)
        {
            _width = (int)viewportSize.Width;
            _height = (int)viewportSize.Height;

            var recreateBitmap = _bitmap == null || Math.Abs(_bitmap.Width - _width) > double.Epsilon || Math.Abs(_bitmap.Height - _height) > double.Epsilon;
            _bitmap = recreateBitmap
                ? new System.Windows.Media.Imaging.WriteableBitmap(_width, _height, DpiX, DpiY, PixelFormats.Pbgra32, null) : _bitmap;
            // A reused bitmap is cleared so labels from the previous call do not remain.
            if (!recreateBitmap)
            {
                _bitmap.Clear();
            }

            DrawText(labels, locations);

            // _bitmap has to hold the final pixels before this upload, so every DrawText override
            // must finish writing first.
            texture.SetData(_bitmap.GetAsIntTexture());
        }

        protected virtual void DrawText(IList<string> labels, IList<Point> locations)
        {
            // The back buffer is opened read-write once for all labels rather than once per label.
            using (var context = _bitmap.GetBitmapContext(ReadWriteMode.ReadWrite))
            {
                for (var i = 0; i < labels.Count; ++i)
                {
                    DrawText(labels[i], locations[i], context);
                }
            }
        }

        private void DrawText(string label, Point location, BitmapContext backContext)
        {
            _measuremenTextBlock.Text = label;

            _measuremenTextBlock.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
            var size = _measuremenTextBlock.DesiredSize;

            var rect = new Rect(size);

            _measuremenTextBlock.Arrange(rect);

            var rtb = new RenderTargetBitmap((int)(size.Width + 1), (int)(size.Height + 1), DpiX, DpiY, PixelFormats.Pbgra32);
            rtb.Render(_measuremenTextBlock);

            using (var frontContext = new WriteableBitmap(rtb).GetBitmapContext(ReadWriteMode.ReadOnly))
            {
                // Space from the label's origin to the right and bottom edges. For example, width
                // 500 and X 480 leave 20 pixels, so a 35-pixel-wide label is cut to 20.
                var textSpaceWidth = _width - (int)location.X;
                var textSpaceHeight = _height - (int)location.Y;

                // A negative location skips the label's leading columns or rows. With X -5,
                // copying starts at source column 5 and the copy width shrinks by 5.
                var srcX = Math.Max(0, -(int)location.X);
                var srcY = Math.Max(0, -(int)location.Y);

                var textWidth = Math.Min(textSpaceWidth, frontContext.Width) - srcX;
                var textHeight = Math.Min(textSpaceHeight, frontContext.Height) - srcY;

                // Labels lying wholly past the right edge, or wholly left of the left edge, are
                // skipped. A non-positive height needs no check because the row loop then runs
                // zero times.
                if (textWidth <= 0)
                {
                    return;
                }

                // Four bytes per Pbgra32 pixel, and all offsets below are in bytes.
                const int bitSize = 4;

                var backtWidth = _width * bitSize; //bytes width of back buffer
                var frontWidth = frontContext.Width * bitSize; //bytes width of front buffer

                var regionWidth = textWidth * bitSize; //bytes to copy.   

                // Despite the names, locationWidth is the byte offset of the starting row and
                // locationHeight is the byte offset of the starting column. Both are clamped to
                // zero for negative locations.
                var locationWidth = backtWidth * Math.Max(0, (int) location.Y); //vertical bytes offset where process begins
                var locationHeight = Math.Max(0, ( int ) location.X) * bitSize; //horizontal bytes offset where process begins

                for( var i = 0; i < textHeight; i++ )
                {
                    // Each pass copies one clipped row, from source row i+srcY at column srcX to
                    // destination row Y+i at column X.
                    BitmapContext.BlockCopy( frontContext, (i+srcY)*frontWidth+srcX*bitSize, backContext, i*backtWidth+locationWidth+locationHeight, regionWidth );
                }
            }
        }
    }
}
