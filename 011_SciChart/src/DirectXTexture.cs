/*
 * Wraps one Direct3D 11 texture with a single mip level and array slice that the CPU writes and
 * shaders read, with its size and format fixed at construction. A grayscale request picks a single
 * 32-bit float channel per pixel, and every other format uses 8-bit BGRA. The shader view is made
 * lazily on first request. On disposal, the texture and view are handed to the render context to
 * be released after drawing.
 */
using global::SciChart.Core.Framework;
using global::SciChart.Drawing.Common;
using global::SharpDX.Direct3D11;
using System;
using System.Runtime.CompilerServices;

[Obsolete("The SciChart.DirectX package based on SharpDX is now obsolete since SharpDX itself has been made obsolete.\n" +
    "This has been replaced with our new in-house DirectX rendering engine.\n" +
    "To enable this, remove all instances of DirectX/Direct3D11RenderSurface from your code and set the attached property VisualXcceleratorEngine.IsEnabled=True on your SciChartSurface.", false)]
class DirectXTexture : DisposableBase, ITexture2D
{
    private readonly    DirectXRenderContext2D       _manager;
    private readonly    Device                      _device;
                        Texture2D                   _texture;
                        ShaderResourceView          _shaderView;
                        Texture2D                   _outputTexture;
                        int                         _width;
                        int                         _height;
                        TextureFormats              _textureFormat;
    public DirectXTexture(DirectXRenderContext2D manager, Device device, int width, int height, TextureFormats textureFormat)
    {
        _manager = manager;
        _device = device;
        // BGRA is the default, and only TextureFormats.Grayscale switches to R32_Float, so a
        // 100x50 grayscale texture still holds 5000 texels, each 4 bytes.
        global::SharpDX.DXGI.Format format = global::SharpDX.DXGI.Format.B8G8R8A8_UNorm;
        if (textureFormat == TextureFormats.Grayscale)
        {
            format = global::SharpDX.DXGI.Format.R32_Float;
        }
        // Dynamic usage with CPU write access lets the contents be rewritten from the CPU by
        // mapping, and the bind flags allow only shader-resource use, not render-target use.
        _texture = new Texture2D(device, new Texture2DDescription()
        {
            ArraySize = 1,
            MipLevels = 1,
            CpuAccessFlags = CpuAccessFlags.Write,
            BindFlags = BindFlags.ShaderResource,
            Format = format,
            Height = height,
            Width = width,
            Usage = ResourceUsage.Dynamic,
            SampleDescription = new global::SharpDX.DXGI.SampleDescription(1, 0),
            OptionFlags = ResourceOptionFlags.None,
        });
        Width = width;
        Height = height;
        TextureFormat = textureFormat;
        // OutputTexture refers to the texture just created, so the view from GetShaderView reads
        // this same texture.
        OutputTexture = _texture;
    }
    public ShaderResourceView GetShaderView()
    {
        // The first call builds the view, and later calls return that cached instance.
        if (_shaderView == null)
        {
            _shaderView = new ShaderResourceView(DirectXRenderContext.Instance.Device, OutputTexture);
        }
        return _shaderView;
    }
    public Texture2D OutputTexture
    {
        get
        {
            return _outputTexture;
        }
        private set
        {
            _outputTexture = value;
        }
    }
    public int Width
    {
        get
        {
            return _width;
        }
        private set
        {
            _width = value;
        }
    }
    public int Height
    {
        get
        {
            return _height;
        }
        private set
        {
            _height = value;
        }
    }
    public TextureFormats TextureFormat
    {
        get
        {
            return _textureFormat;
        }
        private set
        {
            _textureFormat = value;
        }
    }
    protected override void Dispose(bool disposing)
    {
        // Release goes through the render context's after-draw queue, not an immediate dispose, so
        // a frame that still uses these resources can finish.
        _manager.DisposeResourceAfterDraw(_texture);
        _manager.DisposeResourceAfterDraw(_shaderView);
    }
}
