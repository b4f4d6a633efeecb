using global::SciChart.Core.Extensions;
using global::SciChart.Core.Framework;
using global::SciChart.Drawing.Common;
using global::SharpDX.Direct3D11;
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

/// <summary>
/// Represents a platform-dependent image to be rendered using D2DRenderContext2D. Create a new instance and cache it to pass into repeated calls to DrawImage.
/// </summary>
[Obsolete("The SciChart.DirectX package based on SharpDX is now obsolete since SharpDX itself has been made obsolete.\n" +
    "This has been replaced with our new in-house DirectX rendering engine.\n" +
    "To enable this, remove all instances of DirectX/Direct3D11RenderSurface from your code and set the attached property VisualXcceleratorEngine.IsEnabled=True on your SciChartSurface.", false)]
internal abstract class BitmapSprite : ISprite2D, IPathColor
{
    // === Fields ===
    private readonly DirectXRenderContext2D   _renderContext;
    private readonly D3DSurfaceRenderer      _renderer;
    private readonly long                    _handle;
    /// <summary>
    /// Volatile so that an invalidation made on another thread is seen by the next texture request.
    /// </summary>
    private volatile bool                    _isInvalid;
    private Texture2D                        _texture;
    private float                            _width;
    private float                            _height;
    private object                           _source;
    private ShaderResourceView               _shaderResource;
    // === Construction ===
    /// <summary>
    /// Initializes a new instance of D2DSprite2D.
    /// </summary>
    /// <param name="manager">The render context that disposes the sprite's resources after drawing.</param>
    /// <param name="engine">The renderer whose device creates the sprite's resources.</param>
    /// <param name="id">The unique ID of the sprite.</param>
    protected BitmapSprite(DirectXRenderContext2D manager, D3DSurfaceRenderer engine, long id)
    {
        Guard.lng(manager, global::StringResources.GetString(33423));
        _renderContext = manager;
        _handle = id;
        _renderer = engine;
    }
    /// <summary>
    /// Gets whether this D2DSprite2D is stale.
    /// </summary>
    public bool IsInvalid
    {
        get
        {
            return _isInvalid;
        }
    }
    // === Properties ===
    /// <summary>
    /// Gets the width of the sprite in pixels.
    /// </summary>
    public float Width
    {
        get
        {
            return _width;
        }
        protected set
        {
            _width = value;
        }
    }

    /// <summary>
    /// Gets the height of the sprite in pixels.
    /// </summary>
    public float Height
    {
        get
        {
            return _height;
        }
        protected set
        {
            _height = value;
        }
    }
    /// <summary>
    /// Gets the source reference when referring to this instance of a Sprite2D.
    /// </summary>
    public object Source
    {
        get
        {
            return _source;
        }
        protected set
        {
            _source = value;
        }
    }
    /// <summary>
    /// Gets the D2DShaderResourceView for this instance of a D2DSprite2D.
    /// </summary>
    public ShaderResourceView ShaderResource
    {
        get
        {
            return _shaderResource;
        }
        protected set
        {
            _shaderResource = value;
        }
    }
    /// <summary>
    /// Gets the renderer this D2DSprite2D was created on.
    /// </summary>
    public D3DSurfaceRenderer Context
    {
        get
        {
            return _renderer;
        }
    }
    /// <summary>
    /// Gets the unique ID for this D2DSprite2D.
    /// </summary>
    public long Handle
    {
        get { 
            return _handle; 
        }
    }
    public Color Color
    {
        get
        {
            // A sprite has no single colour, so colour-based paths must not be used with it.
            throw new InvalidOperationException(StringResources.GetString(33471));
        }
    }
    public int ColorCode
    {
        get
        {
            throw new InvalidOperationException(StringResources.GetString(33502));
        }
    }

    public bool IsTransparent
    {
        // Always reported as transparent so that code paths which fill with solid colour skip
        // sprites.
        get { return true; }
    }

    public bool Equals(IPathColor other)
    {
        return ReferenceEquals(this, other);
    }

    // === Public Methods ===
    /// <summary>
    /// Gets a shader resource view (as a Direct3D11.ShaderResourceView) for passing into other DirectX 11 API methods or CreateTexture.
    /// </summary>
    public ShaderResourceView GetShaderResourceView()
    {
        // The texture is rebuilt lazily after first use or after ReleaseResources has marked the
        // sprite invalid.
        if (ShaderResource == null || _isInvalid)
        {
            BitmapSource bitmapSource = this.GetBitmapSource();
            // The texture is created by DirectXRenderContext, while the view uses this sprite's
            // renderer device, so both must share a device.
            this._texture = DirectXRenderContext.CreateTextureFromBitmap(bitmapSource);
            this.ShaderResource = new ShaderResourceView(this.Context.Device, this._texture);
            double width = bitmapSource.Width;
            double height = bitmapSource.Height;
            this._isInvalid = false;
        }
        return this.ShaderResource;
    }

    /// <summary>
    /// Gets a direct3D Texture2D for passing into other DirectX 11 API methods.
    /// </summary>
    public Texture2D GetTexture()
    {
        // Same rebuild rule as GetShaderResourceView. Either accessor creates both the texture and
        // the view together.
        if (this.ShaderResource == null || this._isInvalid)
        {
            BitmapSource bitmapSource = this.GetBitmapSource();
            this._texture = DirectXRenderContext.CreateTextureFromBitmap(bitmapSource);
            this.ShaderResource = new ShaderResourceView(this.Context.Device, this._texture);
            double width = bitmapSource.Width;
            double height = bitmapSource.Height;
            this._isInvalid = false;
        }
        return this._texture;
    }
    /// <summary>
    /// Implements Disposable. Schedules the texture and shader resource view of this D2DSprite2D for disposal after the next draw.
    /// </summary>
    public void Dispose()
    {
        // Release is deferred until the current frame is drawn, because the GPU may still be using
        // the texture this frame.
        _renderContext.DisposeResourceAfterDraw(new DisposableAction(ReleaseResources));
    }
    private void ReleaseResources()
    {
        // Both resources are nulled and the sprite marked invalid, so a later Get call rebuilds
        // them rather than returning disposed objects.
        _texture.SafeDispose();
        ShaderResource.SafeDispose();
        ShaderResource = null;
        _texture = null;
        _isInvalid = true;
    }
    /// <summary>
    /// Gets the BitmapSource used to create the texture, based on the input source type (ImageSource or FrameworkElement)
    /// </summary>
    protected abstract BitmapSource GetBitmapSource();
}
