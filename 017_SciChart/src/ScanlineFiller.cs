/// <summary>
/// Fills the connected region around a seed pixel, one horizontal span at a time.
/// </summary>
internal class ScanlineFiller
{
    private PixelSurface _surface;
    protected int bytesPerPixel;
    protected byte[] pixelData;
    /// <summary>
    /// One flag per pixel in row-major order (width * y + x), so each pixel is painted at most once
    /// and a fill color that still matches the seed cannot make the fill loop forever.
    /// </summary>
    protected bool[] visited;
    private readonly ColorMatcher _colorMatcher;
    /// <summary>
    /// Queue of painted spans whose rows above and below still have to be scanned.
    /// </summary>
    private readonly RingQueue<Span> _spans = new RingQueue<Span>(9);

    public ScanlineFiller(RgbaColor fillColor)
    {
        _colorMatcher = new ExactColorMatcher(fillColor);
    }

    /// <summary>
    /// A threshold of 0 or less falls back to exact matching; a positive one allows that much
    /// difference in each channel.
    /// </summary>
    public ScanlineFiller(RgbaColor fillColor, int threshold)
    {
        if (threshold <= 0)
        {
            _colorMatcher = new ExactColorMatcher(fillColor);
        }
        else
        {
            _colorMatcher = new ToleranceColorMatcher(fillColor, threshold);
        }
    }

    public ScanlineFiller(ColorMatcher colorMatcher)
    {
        _colorMatcher = colorMatcher;
    }

    public void FillRegion(PixelSurface surface, int x, int y)
    {
        // A seed outside the surface leaves it untouched.
        if (x < 0 || x >= surface.Width || y < 0 || y >= surface.Height)
        {
            return;
        }

        _surface = surface;
        bytesPerPixel = _surface.GetStride();
        pixelData = _surface.GetPixels();
        int width = _surface.Width;
        int height = _surface.Height;
        // The visited map is created fresh on every call, so the same instance can fill again on
        // another surface.
        visited = new bool[_surface.Width * _surface.Height];

        int seedOffset = _surface.GetPixelOffset(x, y);
        // The seed color is read from the first three bytes as blue, green, red, the same order
        // that Matches and PaintPixel use. It must be set before the first FillSpan tests any
        // neighbors.
        _colorMatcher.SetSeedColor(new RgbaColor(_surface.GetPixels()[seedOffset + 2], _surface.GetPixels()[seedOffset + 1], _surface.GetPixels()[seedOffset]));
        FillSpan(x, y);

        // Works breadth-first: each dequeued span checks every column in the rows above and below
        // it, and starts a new span at each unvisited matching pixel.
        while (_spans.Count > 0)
        {
            Span span = _spans.Dequeue();
            int above = span.Y - 1;
            int below = span.Y + 1;
            // These visited indexes advance together with column. On row 0 aboveIndex is negative,
            // but it is only read after the span.Y > 0 test.
            int aboveIndex = width * (span.Y - 1) + span.StartX;
            int belowIndex = width * (span.Y + 1) + span.StartX;

            for (int column = span.StartX; column <= span.EndX; column++)
            {
                if (span.Y > 0 && !visited[aboveIndex])
                {
                    int aboveOffset = _surface.GetPixelOffset(column, above);
                    if (_colorMatcher.Matches(pixelData, aboveOffset))
                    {
                        FillSpan(column, above);
                    }
                }

                if (span.Y < height - 1 && !visited[belowIndex])
                {
                    int belowOffset = _surface.GetPixelOffset(column, below);
                    if (_colorMatcher.Matches(pixelData, belowOffset))
                    {
                        FillSpan(column, below);
                    }
                }

                belowIndex++;
                aboveIndex++;
            }
        }
    }

    /// <summary>
    /// Paints the whole matching run through (x, y): the start pixel is painted without a test,
    /// then the walk goes left and right until an edge, a visited pixel or a mismatch, and the
    /// inclusive run is queued. For example, where columns 3 to 6 match and x = 5, the walk yields
    /// Span(3, 6, y).
    /// </summary>
    private void FillSpan(int x, int y)
    {
        int step = _surface.GetBitsPerPixel();
        int width = _surface.Width;

        // Walk to the left of the start pixel
        int left = x;
        int offset = _surface.GetPixelOffset(x, y);
        int index = width * y + x;
        do
        {
            _colorMatcher.PaintPixel(pixelData, offset);
            visited[index] = true;
            left--;
            index--;
            offset -= step;
            // The column test comes before the visited read, so the walk never reads the last
            // pixel of the row before.
            if (left < 0 || visited[index])
            {
                break;
            }
        }
        while (_colorMatcher.Matches(pixelData, offset));
        // The loop leaves left one past the last painted pixel, so it is moved back.
        left++;

        // Walk to the right of the start pixel
        int right = x;
        offset = _surface.GetPixelOffset(x, y);
        index = width * y + x;
        do
        {
            _colorMatcher.PaintPixel(pixelData, offset);
            visited[index] = true;
            right++;
            index++;
            offset += step;
            if (right >= width || visited[index])
            {
                break;
            }
        }
        while (_colorMatcher.Matches(pixelData, offset));
        right--;

        _spans.Enqueue(new Span(left, right, y));
    }

    /// <summary>
    /// Decides which pixels belong to the region by comparing them with the seed color, and writes
    /// the fill color. Both read three bytes from offset in blue, green, red order.
    /// </summary>
    internal abstract class ColorMatcher
    {
        protected RgbaColor seedColor;
        protected RgbaColor fillColor;

        public abstract bool Matches(byte[] data, int offset);

        protected ColorMatcher(RgbaColor fillColor)
        {
            this.fillColor = fillColor;
        }

        public void SetSeedColor(RgbaColor color)
        {
            seedColor = color;
        }

        public virtual void PaintPixel(byte[] data, int offset)
        {
            data[offset] = fillColor.ByteBlue;
            data[offset + 1] = fillColor.ByteGreen;
            data[offset + 2] = fillColor.ByteRed;
        }
    }

    internal class ExactColorMatcher : ColorMatcher
    {
        public ExactColorMatcher(RgbaColor fillColor) : base(fillColor)
        {
        }

        public override bool Matches(byte[] data, int offset)
        {
            // Matching compares blue against the first byte, the same order PaintPixel
            // and the seed read use.
            return data[offset] == seedColor.ByteBlue
                && data[offset + 1] == seedColor.ByteGreen
                && data[offset + 2] == seedColor.ByteRed;
        }
    }

    internal class ToleranceColorMatcher : ColorMatcher
    {
        private int _tolerance;

        public ToleranceColorMatcher(RgbaColor fillColor, int tolerance) : base(fillColor)
        {
            _tolerance = tolerance;
        }

        /// <summary>
        /// Each channel must lie within the tolerance of the seed, with inclusive bounds; for
        /// example, seed blue 100 with tolerance 10 accepts 90 to 110.
        /// </summary>
        public override bool Matches(byte[] data, int offset)
        {
            return data[offset] >= seedColor.ByteBlue - _tolerance
                && data[offset] <= seedColor.ByteBlue + _tolerance
                && data[offset + 1] >= seedColor.ByteGreen - _tolerance
                && data[offset + 1] <= seedColor.ByteGreen + _tolerance
                && data[offset + 2] >= seedColor.ByteRed - _tolerance
                && data[offset + 2] <= seedColor.ByteRed + _tolerance;
        }
    }

    /// <summary>
    /// Inclusive column range StartX..EndX on row Y.
    /// </summary>
    private struct Span
    {
        public int StartX;
        public int EndX;
        public int Y;

        public Span(int startX, int endX, int y)
        {
            StartX = startX;
            EndX = endX;
            Y = y;
        }
    }
}
