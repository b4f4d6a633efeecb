/*
 * Wraps WPF bitmaps and colors as the drawing layer's sprite, texture and brush types.
 * BitmapSprite2 adopts an existing WriteableBitmap and takes its pixel size, while TextureBase
 * allocates its own bitmap through BitmapFactory and fills it from packed int pixel buffers.
 * ColorBrush is a value type that folds an opacity factor into the color's alpha and carries an
 * alpha-blend flag used in equality.
 */
using System.Windows.Media;
using System.Windows.Media.Imaging;

using SciChart.Core.Extensions;
using SciChart.Drawing.Common;

using Color = System.Windows.Media.Color;

internal class BitmapSprite2 : ISprite2D
{
    readonly WriteableBitmap m_BitmapSurface;
    private float m_Width;
    private float m_Height;

    public BitmapSprite2(WriteableBitmap renderSurface)
    {
        m_BitmapSurface = renderSurface;
        // Size comes from the bitmap's pixel dimensions, not its DPI-scaled size, and is fixed
        // after construction.
        this.Width = m_BitmapSurface.PixelWidth;
        this.Height = m_BitmapSurface.PixelHeight;
    }

    public WriteableBitmap Bitmap
    {
        get { return m_BitmapSurface; }
    }

    public void Dispose()
    {   
    }

    public float Width
    {
        get { return m_Width; }
        private set { m_Width = value; }
    }

    public float Height
    {
        get { return m_Height; }
        private set { m_Height = value; }
    }

    public Color Color { get { throw new System.NotImplementedException(); } }
    public int ColorCode { get { throw new System.NotImplementedException(); } }
    public bool IsTransparent { get { return true; } }

    /// <summary>
    /// Equality is reference identity, so two sprites over the same bitmap are still unequal.
    /// </summary>
    public bool Equals(IPathColor other)
    {
        return (object)other == (object)this;
    }
}

internal class TextureBase : ITexture2D
{
    readonly WriteableBitmap m_bitmapSurface;
    private int m_Width;
    private int m_Height;
    private TextureFormats m_TextureFormat;

    public TextureBase(int width, int height, TextureFormats _textureFormat)
    {
        // Only Bgra8 is accepted; any other format throws ArgumentException before a bitmap is
        // allocated.
        if(_textureFormat != TextureFormats.Bgra8)
        {
            throw new System.ArgumentException("Currently we do not support any TextureFormat other than Bgra8");
        }

        Width = width;
        Height = height;
        TextureFormat = _textureFormat;
        m_bitmapSurface = BitmapFactory.New(width, height);
    }

    internal WriteableBitmap Bitmap
    {
        get { return m_bitmapSurface; }
    }

    public int Width

    {
        get { return m_Width; }
        private set { m_Width = value; }
    }

    public int Height
    {
        get { return m_Height; }
        private set { m_Height = value; }
    }

    public TextureFormats TextureFormat
    {
        get { return m_TextureFormat; }
        private set { m_TextureFormat = value; }
    }

    public void SetData(int[] colorData)
    {
        Guard.NotNull(colorData, "colorData");

        // copy pixels from buffer
        // We need to lock the bitmap using the WriteableBitmapEx GetBitmapContext() extension method:
        using (var bmp = m_bitmapSurface.GetBitmapContext(ReadWriteMode.ReadWrite))
        {
            // The byte count is the buffer length times four, e.g. a 100x50 texture filled with
            // 5000 ints copies 20000 bytes from offset 0; the bitmap stays locked only while the
            // context is open and is released when the using block ends.
            BitmapContext.BlockCopy(colorData, 0, bmp, 0, colorData.Length * sizeof(int));
        }
    }

    public void SetFloatData(float[] colorData)
    {
        Guard.NotNull(colorData, "colorData");
        Guard.Expect(colorData.Length).IsEqualTo(Width * Height, "colorData.Length does not match expected value");
    }

    public void Dispose()
    {
    }
}

internal struct ColorBrush : IBrush2D
{
    #region Instance Fields
    private Color m_color;
    private bool m_alphaBlend;
    private bool m_isTransparent;
    #endregion

    #region IEquatable<IPathColor>
    /// <summary>
    /// Compares color and alpha-blend only; the transparency flag is not part of equality.
    /// </summary>
    public bool MatchesBrush(ColorBrush other)
    {
        return m_color.Equals(other.m_color) && m_alphaBlend == other.m_alphaBlend;
    }

    public bool Equals(IPathColor other)
    {
        return Equals((object)other);
    }

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(null, obj))
        {
            return false;
        }
        return obj is ColorBrush && MatchesBrush((ColorBrush)obj);
    }

    #endregion

    #region GetHashCode
    /// <summary>
    /// Hashes the same two fields MatchesBrush compares, so equal brushes give equal hashes.
    /// </summary>
    public override int GetHashCode()
    {
        return (m_color.GetHashCode())*397 ^ m_alphaBlend.GetHashCode();
    }
    #endregion

    #region Instance Contructors
    internal ColorBrush(Color color, bool alphaBlend, double opacity = 1)
    {
        // Transparency is judged from the alpha before opacity is applied, so an opaque color with
        // opacity 0 still reports false.
        m_isTransparent = color.A == 0;
        // Alpha is scaled by opacity and truncated, e.g. A=200 with opacity 0.5 gives 100, and
        // A=255 with opacity 0.3 gives 76.
        m_color = Color.FromArgb((byte)(color.A*opacity), color.R, color.G, color.B);   // here denote opacity of stroke and fill modifying.
        m_alphaBlend = alphaBlend;
    }
    #endregion

    #region Instance Properties
    public Color Color { get { return m_color; } }
    public int ColorCode { get { return -1; } }
    public bool AlphaBlend { get { return m_alphaBlend; } }
    #endregion

    public bool IsTransparent { get { return m_isTransparent; } }


    public void Dispose()
    {
    }
}
