/*
 * Wraps a WPF brush as a pixel texture for a 2D renderer and maps plane coordinates to offsets
 * into that texture. Each Create method first returns its own stored array, then asks the shared
 * TextureCache by size and brush, and only on a miss renders the brush into a Rectangle bitmap and
 * adds the result to the cache. Both Create methods write the same _size field. The index methods
 * read it, so a Create call must come before them.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using SciChart.Core.Extensions;
using SciChart.Drawing;
using SciChart.Drawing.Common;
using SciChart.Drawing.Extensions;

/// <summary>
/// Represents an object containing a <see cref="Brush"/>-based texture
/// </summary>
internal class TextureBrush : IBrush2D, IPathColor
{
    private readonly Brush _brush;
    private Color _color;
    private int[] _iBitmapData;
    private byte[] _bBitmapData;
    private readonly TextureMappingMode _textureMode;
    private readonly TextureCache _bitmapCache;
    private bool _isTransparent;
    /// <summary>
    /// Size of the texture most recently returned by either Create method. It stays Size.Empty
    /// until one of them runs.
    /// </summary>
    private Size _size = Size.Empty;

    public TextureBrush(Brush brush, TextureMappingMode textureMappingMode, TextureCache bitmapCache)
    {
        if (bitmapCache == null) throw new ArgumentNullException();
        this.IsTransparent = brush.IsTransparent();
        this._brush = brush;
        // The colour is taken from the brush once, here, and is not refreshed later.
        this._color = _brush.ExtractColor();
        this._textureMode = textureMappingMode;
        this._bitmapCache = bitmapCache;
    }

    /// <summary>
    /// When implemented, returns the texture color
    /// </summary>
    public Color Color
    {
        get { return _color; }
    }

    /// <summary>
    /// When implemented. returns the texture color in ARGB8888 format
    /// </summary>
    public int ColorCode
    {
        get { throw new NotSupportedException(); }
    }

    /// <summary>
    /// Gets a value indicating that texture has Alpha Blending enabled.
    /// </summary>
    public bool AlphaBlend
    {
        get { return true; }
    }

    public bool IsTransparent
    {
        get { return _isTransparent; }
        private set { _isTransparent = value; }
    }

    public void Dispose()
    {
    }

    public int[] CreateIntTexture(Size size)
    {
        // Outside PerScreen mapping, the first texture is reused whatever size is asked for. In
        // PerScreen mode it is rebuilt when the size changes.
        if (_iBitmapData != null && (_textureMode != TextureMappingMode.PerScreen || _size == size))
        {
            return _iBitmapData;
        }
        // A null result means the cache has no entry for this size and brush, so the brush is
        // rendered below.
        _iBitmapData = _bitmapCache.GetIntTexture(size, _brush);

        if (_iBitmapData == null)
        {
            var rectangle = new Rectangle { Width = size.Width, Height = size.Height, Fill = _brush };
            // Lays out the detached Rectangle at the requested size so that rendering produces
            // pixels at that size.
            rectangle.MeasureArrange();
            var bitmap = rectangle.RenderToBitmap((int)size.Width, (int)size.Height);
            _iBitmapData = bitmap.GetAsIntTexture();
            _bitmapCache.AddTexture(size, _brush, _iBitmapData);
        }

        // Byte and int textures share this field, so the last Create call decides the size the
        // index methods use.
        _size = size;
        return _iBitmapData;
    }


    public byte[] CreateByteTexture(Size size)
    {
        if (_bBitmapData != null && (_textureMode != TextureMappingMode.PerScreen || _size == size))
        {
            return _bBitmapData;
        }

        _bBitmapData = _bitmapCache.GetByteTexture(size, _brush);

        if (_bBitmapData == null)
        {
            var rectangle = new Rectangle { Width = size.Width, Height = size.Height, Fill = _brush };
            rectangle.MeasureArrange();
            var bitmap = rectangle.RenderToBitmap((int)size.Width, (int)size.Height);

            _bBitmapData = bitmap.GetAsByteTexture();

            int pixelOffset = 0;

            // Alpha is clamped to at least 1, which keeps the division from failing when a pixel
            // has zero alpha.
            int alpha = 1;

            // The inner loop advances j by three and the trailing j++ skips the alpha byte, so j
            // equals pixelOffset at the start of each pass.
            for (int j = 0; j < _bBitmapData.Length; pixelOffset += 4)
            {
                alpha = Math.Max((int)_bBitmapData[pixelOffset + 3], 1);
                for (int i = 0; i < 3; i++, ++j)
                {
                    // Scales each colour byte by 255/alpha; for example alpha 128 and channel 64
                    // give 64*255/128 = 127.
                    _bBitmapData[j] = (byte)(_bBitmapData[j] * 255 / alpha);
                }
                j++;
            }
            // The cache stores the scaled bytes, so a later cache hit skips the loop.
            _bitmapCache.AddTexture(size, _brush, _bBitmapData);
        }


        _size = size;
        return _bBitmapData;
    }

    public int GetByteOffset(int x, int y, Rect boundingBox, double angle)
    {
        // Each pixel takes four bytes.
        return GetPixelIndex(x, y, boundingBox, angle) * 4;
    }

    public int GetPixelIndex(int x, int y, Rect boundingBox, double angle)
    {
        // PerScreen mode ignores the bounding box and uses plane coordinates directly as texture
        // coordinates.
        if (_textureMode == TextureMappingMode.PerScreen) return GetPixelIndexRotated(x, y, angle);
        int width = (int)_size.Width;
        int height;

        height = (int)_size.Height;
        // This maps the bounding box onto the texture width. With Left 100, box width 200 and
        // texture width 50, x = 150 gives 50/200*50 = 12.
        var mappedX = (int)((x - boundingBox.Left) / boundingBox.Width * width);
        var mappedY = (int)((y - boundingBox.Top) / boundingBox.Height * height);

        // Besides rotating, this clamps the mapped point into the texture, so the index stays in
        // range.
        RotateXy(ref mappedX, ref mappedY, angle);

        return mappedY * width + mappedX;
    }

    /// <summary>
    /// Rotates by angle in radians about the texture centre, using offsets divided by width and
    /// height, then clamps x to 0..width-1 and y to 0..height-1. With angle 0 and width 50, x = 60
    /// becomes 49.
    /// </summary>
    private void RotateXy(ref int x, ref int y, double angle)
    {
        int width = (int)_size.Width;
        int height = (int)_size.Height;

        if (angle != 0d)
        {
            int centerX = width / 2;
            int centerY = height / 2;

            double relativeX = (double)(x - centerX) / width;
            double relativeY = (double)(y - centerY) / height;
            double rotatedX = relativeX * Math.Cos(angle) - relativeY * Math.Sin(angle);
            double rotatedY = relativeX * Math.Sin(angle) + relativeY * Math.Cos(angle);

            x = centerX + (int)(rotatedX * width);
            y = centerY + (int)(rotatedY * height);
        }

        if (x >= width)
            x = width - 1;
        else if (x < 0)
            x = 0;

        if (y >= height)
            y = height - 1;
        else if (y < 0)
            y = 0;
    }

    public int GetByteIndexRotated(int planeX, int planeY, double angle)
    {
        return GetPixelIndexRotated(planeX, planeY, angle) * 4;
    }

    public int GetPixelIndexRotated(int planeX, int planeY, double angle)
    {
        RotateXy(ref planeX, ref planeY, angle);
        // Row-major index, so y counts whole rows of the current texture width.
        return planeY * (int)_size.Width + planeX;
    }


    public bool Equals(IPathColor other)
    {
        // Two instances wrapping the same brush are unequal.
        return ReferenceEquals(this, other);
    }
}
