/*
 * A variant of the bitmap text strategy that renders each label into its own bitmap and blits it
 * onto the shared back bitmap at the label's location, instead of copying rows by hand.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace SciChart.Charting.Visuals.Experimental
{
    public class BitmapTextDrawingBlitStrategy : BitmapTextDrawingStrategy
    {
        public BitmapTextDrawingBlitStrategy(int fontSize, Brush foreBrush, Brush backBrush) : base(fontSize, foreBrush, backBrush)
        {
        }

        /// <summary>
        /// Labels and locations are paired by index, so locations needs at least as many entries as
        /// labels.
        /// </summary>
        protected override void DrawText(IList<string> labels, IList<Point> locations)
        {
            for (var i = 0; i < labels.Count; ++i)
            {
                DrawText(labels[i], locations[i]);
            }
        }

        private void DrawText(string label, Point location)
        {
            _measuremenTextBlock.Text = label;

            _measuremenTextBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            var size = _measuremenTextBlock.DesiredSize;

            var rect = new Rect(size);

            _measuremenTextBlock.Arrange(rect);

            // One pixel is added to each side because the int cast truncates the fractional
            // desired size and would cut off the last partial column or row.
            var rtb = new RenderTargetBitmap((int)(size.Width + 1), (int)(size.Height + 1), BitmapTextDrawingStrategy.DpiX, BitmapTextDrawingStrategy.DpiY, PixelFormats.Pbgra32);
            rtb.Render(_measuremenTextBlock);

            var wb = new WriteableBitmap(rtb);

            // With BlendMode.None the source pixels replace the target pixels instead of being
            // alpha-blended.
            _bitmap.Blit(location, wb, rect, Colors.White, WriteableBitmapExtensions.BlendMode.None);
        }
    }
}
