/*
 * Owns a native SELLAVEXTexture of fixed width, height and format, together with a
 * BRATETORTextureBrush created over it. The constructor creates the texture with no pixel data.
 * SetData and SetFloatData recreate it from a pinned managed array of ints or floats. Dispose is
 * guarded by a flag, so a second call does nothing.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;
using SciChart.Core.Framework;
using SciChart.Drawing.Common;
using SciChart.Drawing.VisualXcceleratorRasterizer;

internal class VxTexture2D : DisposableBase, ITexture2D, IVxType, IPenStateSource
{
    private readonly PenOptions _options;
    private readonly VxRenderContext _renderContext;
    private volatile bool _isDisposed;
    private readonly SELLAVEXTexture _texture;
    /// <summary>
    /// VxPalette also uses this value as the limit on its buffer capacity.
    /// </summary>
    internal const int MaxTextureSize = 16383;

    private DirectXMode _directXMode;
    private readonly TextureFormats _textureFormat;

    private readonly int _width;

    internal VxTexture2D(
        VxRenderContext renderContext,
        int width,
        int height,
        TextureFormats textureFormat,
        PenOptions options)
    {
        var TextureFormatInternal = textureFormat.ToRenderFormat();

        _renderContext = renderContext;
        _options = options;
        _textureFormat = textureFormat;

        DirectXMode = _options.UseDirectX ? DirectXMode.DirectX9c : DirectXMode.DirectX11;

        _texture = new SELLAVEXTexture();
        _texture.Create((uint) width, (uint) height, 1, TextureFormatInternal, IntPtr.Zero, false);

        TextureBrush = new BRATETORTextureBrush(_texture);

        // After this the texture's finalizer will not run, so its native memory is released only
        // through Dispose here.
        GC.SuppressFinalize(_texture);
        _width = width;
        Height = height;

        RenderEngine.Instance.TrackDisposable(this);
    }

    PenOptions IPenStateSource.Options => _options;

    public void SetData(int[] colorData)
    {
        FillPixels(colorData);
    }

    public void SetFloatData(float[] floatData)
    {
        FillPixels(floatData);
    }

    /// <summary>
    /// Recreates the native texture from the pinned array, which holds Width * Height pixels of
    /// the texture's format.
    /// </summary>
    private void FillPixels(Array data)
    {
        // Pinning stops the garbage collector from moving the array while native code reads from
        // its address. The handle is freed in finally even if Create throws.
        GCHandle handle = GCHandle.Alloc(data, GCHandleType.Pinned);
        try
        {
            // The array must hold Width * Height elements in the texture's format.
            _texture.Create((uint)Width, (uint)Height, 1, _textureFormat.ToRenderFormat(), handle.AddrOfPinnedObject(), false);
        }
        finally
        {
            handle.Free();
        }
    }

    public int Width => _width;

    public int Height { get; }

    public TextureFormats TextureFormat => _textureFormat;

    public DirectXMode DirectXMode
    {
        get => _directXMode;
        private set => _directXMode = value;
    }

    public SELLAVEXTexture SellavexTexture => _texture;

    public BRATETORTextureBrush TextureBrush { get; }

    protected override void Dispose(bool disposing)
    {
        // The volatile flag makes later calls no-ops, so the texture and brush are released at
        // most once.
        if (!_isDisposed)
        {
            DirectXMode = DirectXMode.None;
            _texture?.Dispose();
            ((BRATETORBrush) TextureBrush)?.Dispose();
            _isDisposed = true;
        }
    }
}
