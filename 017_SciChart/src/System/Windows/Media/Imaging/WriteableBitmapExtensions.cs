namespace System.Windows.Media.Imaging
{
    /// <summary>
    /// Helpers over WriteableBitmap: locking its pixels, and clipping lines to a rectangle.
    /// </summary>
    public static class WriteableBitmapExtensions
    {
        private const int Inside = 0;
        private const int Left = 1;
        private const int Right = 2;
        private const int Bottom = 4;
        private const int Top = 8;

        public static BitmapContext GetBitmapContext(this WriteableBitmap bitmap, ReadWriteMode mode = ReadWriteMode.ReadWrite)
        {
            return new BitmapContext(bitmap, mode);
        }

        /// <summary>
        /// How Blit puts the source pixels on the bitmap: None overwrites them.
        /// </summary>
        public enum BlendMode
        {
            None,
        }

        /// <summary>
        /// Makes every pixel transparent.
        /// </summary>
        public static unsafe void Clear(this WriteableBitmap bitmap)
        {
            using (var context = bitmap.GetBitmapContext())
            {
                for (int i = 0; i < context.Length; i++)
                {
                    context.Pixels[i] = 0;
                }
            }
        }

        /// <summary>
        /// Copies the sourceRect of source to the bitmap at destPosition, each channel scaled by the
        /// colour's (white leaves the pixels as they are); what falls outside either bitmap is left.
        /// </summary>
        public static unsafe void Blit(this WriteableBitmap bitmap, Point destPosition, WriteableBitmap source, Rect sourceRect, Color color, BlendMode blendMode)
        {
            using (var dest = bitmap.GetBitmapContext())
            using (var src = source.GetBitmapContext(ReadWriteMode.ReadOnly))
            {
                int left = (int)destPosition.X, top = (int)destPosition.Y;
                int srcLeft = (int)sourceRect.X, srcTop = (int)sourceRect.Y;
                for (int y = 0; y < (int)sourceRect.Height; y++)
                {
                    int destY = top + y, srcY = srcTop + y;
                    for (int x = 0; x < (int)sourceRect.Width; x++)
                    {
                        int destX = left + x, srcX = srcLeft + x;
                        if (destX >= 0 && destX < dest.Width && destY >= 0 && destY < dest.Height && srcX >= 0 && srcX < src.Width && srcY >= 0 && srcY < src.Height)
                        {
                            dest.Pixels[destY * dest.Width + destX] = Scale(src.Pixels[srcY * src.Width + srcX], color);
                        }
                    }
                }
            }
        }

        private static int Scale(int argb, Color color)
        {
            int a = ((argb >> 24) & 0xFF) * color.A / 255;
            int r = ((argb >> 16) & 0xFF) * color.R / 255;
            int g = ((argb >> 8) & 0xFF) * color.G / 255;
            int b = (argb & 0xFF) * color.B / 255;
            return (a << 24) | (r << 16) | (g << 8) | b;
        }

        /// <summary>
        /// Clips the line (x0, y0)-(x1, y1) to the rectangle in place. Returns false, leaving the
        /// ends unchanged, when no part of the line lies inside.
        /// </summary>
        public static bool CohenSutherlandLineClip(Rect extents, ref double x0, ref double y0, ref double x1, ref double y1)
        {
            double cx0 = x0, cy0 = y0, cx1 = x1, cy1 = y1;
            int code0 = OutCode(extents, cx0, cy0);
            int code1 = OutCode(extents, cx1, cy1);
            while (true)
            {
                if ((code0 | code1) == Inside)
                {
                    x0 = cx0;
                    y0 = cy0;
                    x1 = cx1;
                    y1 = cy1;
                    return true;
                }

                if ((code0 & code1) != Inside)
                {
                    return false;
                }

                // Moves the end that lies outside onto the edge it crosses.
                int outside = code0 != Inside ? code0 : code1;
                double x, y;
                if ((outside & Bottom) != 0)
                {
                    x = cx0 + (cx1 - cx0) * (extents.Bottom - cy0) / (cy1 - cy0);
                    y = extents.Bottom;
                }
                else if ((outside & Top) != 0)
                {
                    x = cx0 + (cx1 - cx0) * (extents.Top - cy0) / (cy1 - cy0);
                    y = extents.Top;
                }
                else if ((outside & Right) != 0)
                {
                    y = cy0 + (cy1 - cy0) * (extents.Right - cx0) / (cx1 - cx0);
                    x = extents.Right;
                }
                else
                {
                    y = cy0 + (cy1 - cy0) * (extents.Left - cx0) / (cx1 - cx0);
                    x = extents.Left;
                }

                if (outside == code0)
                {
                    cx0 = x;
                    cy0 = y;
                    code0 = OutCode(extents, cx0, cy0);
                }
                else
                {
                    cx1 = x;
                    cy1 = y;
                    code1 = OutCode(extents, cx1, cy1);
                }
            }
        }

        /// <summary>
        /// The same clip for single-precision ends, such as a vertex's.
        /// </summary>
        public static bool CohenSutherlandLineClip(Rect extents, ref float x0, ref float y0, ref float x1, ref float y1)
        {
            double dx0 = x0, dy0 = y0, dx1 = x1, dy1 = y1;
            if (!CohenSutherlandLineClip(extents, ref dx0, ref dy0, ref dx1, ref dy1))
            {
                return false;
            }

            x0 = (float)dx0;
            y0 = (float)dy0;
            x1 = (float)dx1;
            y1 = (float)dy1;
            return true;
        }

        private static int OutCode(Rect extents, double x, double y)
        {
            int code = Inside;
            if (x < extents.Left)
            {
                code |= Left;
            }
            else if (x > extents.Right)
            {
                code |= Right;
            }

            if (y < extents.Top)
            {
                code |= Top;
            }
            else if (y > extents.Bottom)
            {
                code |= Bottom;
            }

            return code;
        }
    }
}
