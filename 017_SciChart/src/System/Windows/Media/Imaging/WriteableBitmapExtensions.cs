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
