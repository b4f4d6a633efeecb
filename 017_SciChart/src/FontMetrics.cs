/// <summary>
/// Looks up tables of rendered glyph images by font file and size.
/// </summary>
internal class GlyphCache
{
    private static GlyphCache instance;

    private System.Collections.Generic.Dictionary<FontFile, System.Collections.Generic.Dictionary<double, System.Collections.Generic.Dictionary<char, PixelSurface>>> tables = new System.Collections.Generic.Dictionary<FontFile, System.Collections.Generic.Dictionary<double, System.Collections.Generic.Dictionary<char, PixelSurface>>>();

    private GlyphCache()
    {
    }

    public static System.Collections.Generic.Dictionary<char, PixelSurface> GetGlyphTable(FontFile fontFile, double size)
    {
        System.Collections.Generic.Dictionary<double, System.Collections.Generic.Dictionary<char, PixelSurface>> sizes;

        GetInstance().tables.TryGetValue(fontFile, out sizes);
        if (sizes == null)
        {
            // An unknown font file gets a new table that is not stored, so glyphs rendered into it
            // are not kept between calls.
            return new System.Collections.Generic.Dictionary<char, PixelSurface>();
        }

        System.Collections.Generic.Dictionary<char, PixelSurface> table;

        sizes.TryGetValue(size, out table);
        // When the file is known but this size is not, the result is null and the caller does not
        // store the glyph.
        return table;
    }

    private static GlyphCache GetInstance()
    {
        if (instance == null)
        {
            instance = new GlyphCache();
        }

        return instance;
    }
}

/// <summary>
/// Provides scaled metrics of a font file and renders images of its characters as necessary.
/// </summary>
internal class FontMetrics
{
    private FontFile fontFile;

    private const int PointsPerInch = 72;

    private const int PixelsPerInch = 96;

    private double pixelSize;

    private double scale;

    private bool isBold;

    private bool isEnabled = true;

    public FontMetrics(FontFile file, double pointSize)
    {
        fontFile = file;
        // Points convert to pixels at 96 per 72, so 12 points gives 16 pixels.
        pixelSize = pointSize / PointsPerInch * PixelsPerInch;
        // Font units scale to pixels by dividing the pixel size by Kerning2. For example, a pixel
        // size of 16 over 2048 units gives 0.0078125.
        scale = pixelSize / file.Kerning2;
    }

    public bool IsBold
    {
        get
        {
            return isBold;
        }

        set
        {
            isBold = value;
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether character elements are wrapped.
    /// </summary>
    public bool IsEnabled
    {
        get
        {
            return isEnabled;
        }

        set
        {
            isEnabled = value;
        }
    }

    /// <summary>
    /// Gets the size, in pixels, of the font.
    /// </summary>
    /// <value>The size of the font.</value>
    public double LineHeight
    {
        get
        {
            // LineHeight is the pixel size itself and does not include any line gap.
            return pixelSize;
        }
    }

    /// <summary>Gets the size of the font, in points.</summary>
    public double PointSize
    {
        get
        {
            return pixelSize / PixelsPerInch * PointsPerInch;
        }
    }

    public double Height
    {
        get
        {
            return fontFile.Ascent2 * scale;
        }
    }

    public double Baseline
    {
        get
        {
            return fontFile.Descent2 * scale;
        }
    }

    public double Leading
    {
        get
        {
            return fontFile.LineGap2 * scale;
        }
    }

    public double Spacing
    {
        get
        {
            return fontFile.Height2 * scale;
        }
    }

    public Bounds Padding
    {
        get
        {
            return new Bounds(fontFile.FontBox2) * scale;
        }
    }

    public double Ascent
    {
        get
        {
            return fontFile.CapHeight2 * scale;
        }
    }

    public double Descent
    {
        get
        {
            return fontFile.XHeight2 * scale;
        }
    }

    /// <summary>
    /// Gets an image of the specified character, rendering and storing it when it is not yet in the glyph table.
    /// </summary>
    /// <param name="character">The character to return.</param>
    /// <param name="offsetX">The horizontal placement, between 0 and 1.</param>
    /// <param name="offsetY">The vertical placement, between 0 and 1.</param>
    /// <returns>An image that represents the specified character, or null when the font has no outline for it.</returns>
    public PixelSurface GetOrCreateGlyph(char character, double offsetX, double offsetY)
    {
        // Both placement offsets must lie in [0, 1]; any other value throws before the cache is
        // looked up.
        if (offsetX > 1 || offsetX < 0 || offsetY > 1 || offsetY < 0)
        {
            throw new System.ArgumentException(ResourceStore.GetString(264108));
        }

        PixelSurface glyph = null;
        // The cache is keyed by pixel size, so point sizes that convert to the same pixel size
        // share the same glyph table.
        System.Collections.Generic.Dictionary<char, PixelSurface> table = GlyphCache.GetGlyphTable(fontFile, pixelSize);
        if (table != null)
        {
            table.TryGetValue(character, out glyph);
        }

        if (glyph != null)
        {
            return glyph;
        }

        Canvas2 element = FindElement(character);
        if (element == null)
        {
            return null;
        }

        element.SetCursor(0);
        double x, y;
        Iteration.ElementKind kind = element.ReadNext(out x, out y);
        Bounds bounds = new Bounds(x, y, x, y);
        // Goes through every point the element yields, growing the bounds until it reports None,
        // to find the pixel size of the glyph.
        while (kind != Iteration.ElementKind.None)
        {
            bounds.ExtendToPoint(x, y);
            kind = element.ReadNext(out x, out y);
        }

        // Fractional widths and heights are truncated when cast to int, so an outline narrower
        // than one pixel gives a surface of width zero.
        PixelSurface surface = new PixelSurface((int) bounds.Width, (int) bounds.Height, 32,
                new BgraPixelFormat());
        surface.CreateEditor().PaintAtCoordinates(element, offsetX, offsetY, RgbaColor.Black);
        if (table != null)
        {
            table[character] = surface;
        }

        return surface;
    }

    /// <summary>
    /// Builds the scaled outline element of the specified character.
    /// </summary>
    /// <param name="character">The character to look up.</param>
    /// <returns>The element, or null when the font has no outline for the character.</returns>
    public Canvas2 FindElement(char character)
    {
        Canvas2 result = null;
        Canvas2 path = fontFile.GetGlyphPath(character);
        if (path == null)
        {
            return null;
        }

        AffineTransform transform = AffineTransform.Identity();
        // Only a uniform scale is applied here, so the outline keeps the font's orientation and
        // its origin.
        transform *= AffineTransform.UniformScale(scale);
        result = new ClipWrapper(path, transform);
        if (isEnabled)
        {
            // When IsEnabled is set, the clipped outline is wrapped once more before it is
            // returned.
            result = new WrapperElement(result);
        }

        return result;
    }

    /// <summary>Gets the kerning between the two characters.</summary>
    /// <param name="firstChar">The first character in a two-character pair.</param>
    /// <param name="secondChar">The second character in a two-character pair.</param>
    /// <returns>The kerning between the two characters.</returns>
    public double KerningBetween(char firstChar, char secondChar)
    {
        // The advance for a pair of characters includes the kerning of that pair, scaled to
        // pixels.
        return fontFile.GetAdvanceWidth(firstChar, secondChar) * scale;
    }

    /// <summary>Gets the scaled width of a character.</summary>
    /// <param name="lastChar">The last character in a text run.</param>
    /// <returns>The scaled width of the character.</returns>
    public double AdvanceOf(char lastChar)
    {
        return fontFile.GetCharWidth(lastChar) * scale;
    }
}
