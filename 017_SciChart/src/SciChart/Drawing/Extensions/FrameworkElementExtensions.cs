/*
 * Renders WPF elements into editable bitmaps and attaches data bindings from code. The
 * parameterless RenderToBitmap lays the element out, derives a whole-pixel size, then calls the
 * sized overload.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SciChart.Core.Extensions;

namespace SciChart.Drawing.Extensions
{
    public static class FrameworkElementExtensions
    {
        public static void Databind(this FrameworkElement dest, DependencyProperty destProperty, 
            object source, string sourcePath, BindingMode mode = BindingMode.OneWay, IValueConverter converter = null)
        {
            Binding b = new Binding();
            // With no source, the binding resolves its path against the target element's
            // DataContext.
            if (source != null)
            {
                b.Source = source;
            }
            b.Path = new PropertyPath(sourcePath);
            b.Mode = mode;
            b.Converter = converter;
            dest.SetBinding(destProperty, b);
        }

        public static WriteableBitmap RenderToBitmap(this FrameworkElement element)
        {
            element.MeasureArrange();

            Size size = element.DesiredSize;
            double w = size.Width;
            double h = size.Height;
            // Sizes round up to whole pixels, so a desired width of 120.3 gives 121; a width of
            // zero falls back to the element's current ActualWidth.
            int width = w > 0.0 && w < 1.0 ? 1 : (int)Math.Ceiling(w);
            if (width == 0)
            {
                width = (int)Math.Ceiling(element.ActualWidth);
            }
            int height = h > 0.0 && h < 1.0 ? 1 : (int)Math.Ceiling(h);
            if (height == 0)
            {
                height = (int)Math.Ceiling(element.ActualHeight);
            }

            return RenderToBitmap(element, width, height);
        }

        public static WriteableBitmap RenderToBitmap(this FrameworkElement element, int width, int height)
        {
            // At 96 DPI one bitmap pixel equals one device-independent unit, so width and height
            // are pixel counts.
            var renderTargetBitmap = new RenderTargetBitmap(width, height, 96d, 96d, PixelFormats.Pbgra32);
            renderTargetBitmap.Render(element);
            // Copying into a WriteableBitmap gives the caller a bitmap whose pixels can be edited.
            return new WriteableBitmap(renderTargetBitmap);
        }

    }
}
