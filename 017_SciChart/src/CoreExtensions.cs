using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

/// <summary>
/// Extension helpers on framework types used by the renderers.
/// </summary>
public static class CoreExtensions
{
    public static void Swap<T>(ref this T first, ref T second) where T : struct
    {
        T temp = first;
        first = second;
        second = temp;
    }

    public static void RemoveWhere<T>(this List<T> items, Predicate<T> match)
    {
        items.RemoveAll(match);
    }

    /// <summary>
    /// Removes the matching items one by one, from the end, so that a collection which tells of
    /// each removal does so.
    /// </summary>
    public static void RemoveWhere<T>(this IList<T> items, Predicate<T> match)
    {
        for (int i = items.Count - 1; i >= 0; i--)
        {
            if (match(items[i]))
            {
                items.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Runs the action at once on the dispatcher's thread, else queues it there.
    /// </summary>
    public static void BeginInvokeIfRequired(this System.Windows.Threading.Dispatcher dispatcher, Action action)
    {
        if (dispatcher.CheckAccess())
        {
            action();
        }
        else
        {
            dispatcher.BeginInvoke(action);
        }
    }

    /// <summary>
    /// Compares two arrays item by item; two null arrays are equivalent.
    /// </summary>
    public static bool IsEquivalentTo(this double[] items, double[] other)
    {
        if (items == null || other == null)
        {
            return items == other;
        }

        return items.SequenceEqual(other);
    }

    /// <summary>
    /// Hashes an array by its items, so equivalent arrays hash alike; a null array hashes to 0.
    /// </summary>
    public static int GetContentHashCode(this double[] items)
    {
        int hash = 0;
        if (items != null)
        {
            unchecked
            {
                for (var i = 0; i < items.Length; i++)
                    hash = (hash * 31) ^ items[i].GetHashCode();
            }
        }
        return hash;
    }

    /// <summary>
    /// The packed ARGB colour 0xAARRGGBB.
    /// </summary>
    public static Color ToColor(this int argb)
    {
        return Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
    }

    /// <summary>
    /// The colour of a solid brush, or the first stop of a gradient; transparent for other
    /// brushes.
    /// </summary>
    public static Color ExtractColor(this Brush brush)
    {
        SolidColorBrush solid = brush as SolidColorBrush;
        if (solid != null)
        {
            return solid.Color;
        }

        GradientBrush gradient = brush as GradientBrush;
        if (gradient != null && gradient.GradientStops.Count > 0)
        {
            return gradient.GradientStops[0].Color;
        }

        return Colors.Transparent;
    }

    /// <summary>
    /// True for no brush, a brush of zero opacity, or one whose colours all have alpha 0.
    /// </summary>
    public static bool IsTransparent(this Brush brush)
    {
        if (brush == null || brush.Opacity == 0)
        {
            return true;
        }

        SolidColorBrush solid = brush as SolidColorBrush;
        if (solid != null)
        {
            return solid.Color.A == 0;
        }

        GradientBrush gradient = brush as GradientBrush;
        return gradient != null && gradient.GradientStops.All(stop => stop.Color.A == 0);
    }

    /// <summary>
    /// Lays the element out at its desired size.
    /// </summary>
    public static void MeasureArrange(this FrameworkElement element)
    {
        element.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        element.Arrange(new Rect(element.DesiredSize));
        element.UpdateLayout();
    }

    /// <summary>
    /// The size text takes in the default font at the given size.
    /// </summary>
    public static Size Measure(this string text, float fontSize)
    {
        TextBlock textBlock = new TextBlock { Text = text, FontSize = fontSize };
        textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        return textBlock.DesiredSize;
    }

    /// <summary>
    /// The pixels, one int of 32-bit colour each, row by row.
    /// </summary>
    public static int[] GetAsIntTexture(this WriteableBitmap bitmap)
    {
        int[] pixels = new int[bitmap.PixelWidth * bitmap.PixelHeight];
        bitmap.CopyPixels(pixels, bitmap.PixelWidth * 4, 0);
        return pixels;
    }

    /// <summary>
    /// The pixels, four bytes each, row by row.
    /// </summary>
    public static byte[] GetAsByteTexture(this WriteableBitmap bitmap)
    {
        byte[] pixels = new byte[bitmap.PixelWidth * bitmap.PixelHeight * 4];
        bitmap.CopyPixels(pixels, bitmap.PixelWidth * 4, 0);
        return pixels;
    }
}
