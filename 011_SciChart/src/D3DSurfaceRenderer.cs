/*
 * Shows frames rendered by Direct3D11 in a WPF Image through one of two paths. Start creates the
 * shared render context, picks the path (a D3DImage fed by a shared texture, or a WriteableBitmap
 * fallback), and allocates the render, depth and copy textures at the requested size. Refresh then
 * rebuilds the Direct3D9 side when _forceReinit is set and presents each frame through the chosen
 * path. One lock object guards start, shutdown, release and interop setup. Exceptions inside the
 * two copy paths are caught and passed to ErrorOccurred; with no handler attached they go no
 * further.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using SciChart.Core.Utility;
using SciChart.Drawing.DirectX.Common;
using SciChart.Drawing.DirectX.Context.D3D11;
using SharpDX;
using SharpDX.Direct3D11;
using Device = SharpDX.Direct3D11.Device;

/// <summary>
/// Shows Direct3D11 rendered content in a WPF <see cref="Image"/>, either through a shared Direct3D9 texture presented by a
/// <see cref="D3DImage"/> or by copying the rendered pixels into a <see cref="WriteableBitmap"/>.
/// </summary>
[Obsolete("The SciChart.DirectX package based on SharpDX is now obsolete since SharpDX itself has been made obsolete.\nThis has been replaced with our new in-house DirectX rendering engine.\nTo enable this, remove all instances of DirectX/Direct3D11RenderSurface from your code and set the attached property VisualXcceleratorEngine.IsEnabled=True on your SciChartSurface.", false)]
internal class D3DSurfaceRenderer : IDisposable
{
    /// <summary>
    /// Target control whose Source is set to the D3DImage in interop mode or to a WriteableBitmap
    /// in fallback mode.
    /// </summary>
    private readonly Image _screenImage;

    #region Interop Resources

    private Texture2D renderBuffer;   // GPU-accessible Render Buffer
    private Texture2D depthBuffer;    // Depth stencil buffer
    /// <summary>
    /// In D3DImage mode it is created with the Shared option so Direct3D9 can open it by handle;
    /// otherwise it is a Staging texture with CPU read access so it can be mapped.
    /// </summary>
    private Texture2D sharedBuffer;   // Shared or CPU-accessible copy of the Render Buffer

    // D3DImage
    private readonly object m_lockD3DImageOperation = new object();
    /// <summary>
    /// A non-null value means the D3DImage path is active; IsD3DImageCreated tests this, and
    /// texture creation and interop setup branch on it.
    /// </summary>
    private D3DImage _d3DImage;
    /// <summary>
    /// Direct3D9 view of sharedBuffer, opened through its shared handle; its level 0 surface
    /// becomes the D3DImage back buffer.
    /// </summary>
    private SharpDX.Direct3D9.Texture _texture3D;
    private SharpDX.Direct3D9.Surface _surfaceFb;
    /// <summary>
    /// Transparent black, exposed through ClearColor.
    /// </summary>
    private readonly Color4 _backgroundColor = new Color4(0, 0, 0, 0);

    #endregion

    #region Error handling

    /// <summary>
    /// Raised by HandleException with the caught exception.
    /// </summary>
    internal event EventHandler<DXErrorEventArgs> ErrorOccurred;


    /// <summary>
    /// Set this true to re-create the shared Direct3D9 texture on the next refresh
    /// </summary>
    private bool _forceReinit = true;

    #endregion


    public RenderTargetView RenderTargetView { get; private set; }


    public Device Device { get; private set; }


    public DepthStencilView DepthStencilView { get; private set; }


    public Color4 ClearColor => _backgroundColor;


    public TextureCache Buffers { get; private set; }

    internal bool IsInitialized { get; private set; }


    internal int Width { get; private set; }


    internal int Height { get; private set; }

    public void Dispose()
    {
        ReleaseResources();
    }

    /// <summary>
    /// Presents the current frame, re-creating the shared texture first when required
    /// </summary>
    public void Refresh()
    {
        // CreateSurfaceTextures and front buffer changes set the flag, so the Direct3D9 texture is
        // rebuilt against the current shared buffer before the next frame is presented.
        if (_forceReinit)
        {
            InitializeRenderInterop();
            _forceReinit = false;
        }

        // The D3DImage path ends here; the bitmap copy runs only when no D3DImage exists.
        if (IsD3DImageCreated())
        {
            DoRenderInterop();
            return;
        }

        UpdateWriteableBitmap();
    }

    /// <summary>
    /// Performs the render interop between the DirectX 11 renderbuffer and DirectX 9.
    /// </summary>
    private void DoRenderInterop()
    {
        try
        {
            // Copy the renderbuffer to the shared buffer
            var context = DirectXRenderContext.Instance.DeviceContext;
            var texRender = renderBuffer;
            var texShared = sharedBuffer;
            // The copy must happen first, because Direct3D9 reads the same memory as sharedBuffer
            // through the shared handle, so it only sees what has been copied into it.
            context.CopyResource(texRender, texShared);

            DirectXRenderContext.Instance.SwapChain.Present(0, SharpDX.DXGI.PresentFlags.None);

            // The optional wait lets the GPU finish the copy before Direct3D9 reads the shared
            // texture.
            if (Direct3D11RenderSurface.EnableForceWaitForGPU)
            {
                DirectXRenderContext.Instance.WaitForQuery();
            }

            // The texture is null in fallback mode or before interop setup has run, so there is
            // nothing to hand to the D3DImage.
            if (_texture3D == null)
            {
                return;
            }

            lock (_texture3D)
            {
                DirectXRenderContext.Instance.Direct3D9Device.BeginScene();

                using (var surface = _texture3D.GetSurfaceLevel(0))
                {
                    // D3DImage requires Lock before SetBackBuffer and AddDirtyRect; Unlock sits in
                    // finally so the image is not left locked if either call throws.
                    _d3DImage.Lock();
                    try
                    {
                        _d3DImage.SetBackBuffer(D3DResourceType.IDirect3DSurface9, surface.NativePointer);
                        // The whole image is marked dirty, so WPF redraws every pixel on each
                        // frame.
                        _d3DImage.AddDirtyRect(new Int32Rect(0, 0, _d3DImage.PixelWidth, _d3DImage.PixelHeight));
                    }
                    finally
                    {
                        _d3DImage.Unlock();
                    }
                }

                DirectXRenderContext.Instance.Direct3D9Device.EndScene();

                // Reassigning the Source puts the D3DImage back on screen after the bitmap path
                // has replaced it.
                _screenImage.Source = _d3DImage;
            }
        }
        catch (Exception ex)
        {
            HandleException(ex);
        }
    }

    /// <summary>
    /// Copies the render buffer through the CPU into a <see cref="WriteableBitmap"/> shown by the screen image.
    /// </summary>
    public unsafe void UpdateWriteableBitmap()
    {
        try
        {
            DirectXRenderContext.Instance.SwapChain.Present(0, SharpDX.DXGI.PresentFlags.None);

            if (Direct3D11RenderSurface.EnableForceWaitForGPU)
            {
                DirectXRenderContext.Instance.WaitForQuery();
            }

            var bitmap = _screenImage.Source as WriteableBitmap;
            // The existing bitmap is reused only when its size matches. For example, after a
            // resize from 800x600 to 1024x768, CreateSurfaceTextures has set Width and Height to
            // the new values, the check fails and a new bitmap is allocated.
            if (bitmap == null || bitmap.PixelWidth != Width || bitmap.PixelHeight != Height)
            {
                bitmap = BitmapFactory.New(Width, Height);
            }

            bitmap.Lock();
            try
            {
                var context = DirectXRenderContext.Instance.DeviceContext;

                // Copy the render buffer to the CPU-accessible buffer
                context.CopyResource(renderBuffer, sharedBuffer);

                DataStream stream;
                // Mapping for read needs the Staging, CPU-readable sharedBuffer, which
                // CreateSurfaceTextures creates only when no D3DImage exists.
                DataBox mapSource = context.MapSubresource(sharedBuffer, 0, MapMode.Read, MapFlags.None, out stream);
                try
                {
                    const int PixelSize = 4;
                    var destDataPtr = (int*)bitmap.BackBuffer.ToPointer();
                    var srcDataPtr = (int*)mapSource.DataPointer.ToPointer();
                    var destOffset = 0;
                    // RowPitch is in bytes and can exceed Width*4 because of padding, so it is
                    // turned into a count of 4-byte pixels. For example, Width 1000 with RowPitch
                    // 4096 gives 1024, so source row r starts at r*1024 while the destination row
                    // starts at r*1000.
                    var rowPitch = mapSource.RowPitch / PixelSize;

                    for (var row = 0; row < Height; row++)
                    {
                        // Each call copies one row; the source advances by the padded pitch and
                        // the destination by Width pixels.
                        NativeMethods.CopyUnmanagedMemory(srcDataPtr + row * rowPitch, destDataPtr + destOffset, Width);
                        destOffset += Width;
                    }
                }
                finally
                {
                    // Unlock the sub-resources
                    context.UnmapSubresource(sharedBuffer, 0);
                }

                bitmap.AddDirtyRect(new Int32Rect(0, 0, Width, Height));
            }
            finally
            {
                bitmap.Unlock();
            }

            _screenImage.Source = bitmap;
        }
        catch (Exception ex)
        {
            HandleException(ex);
        }
    }

    internal void Start(int width, int height, EventHandler<DXErrorEventArgs> handler)
    {
        // Start runs once; later calls return early until ReleaseResources or Shutdown clears
        // IsInitialized.
        lock (m_lockD3DImageOperation)
        {
            if (IsInitialized)
            {
                return;
            }

            DirectXRenderContext.CreateInstance(width, height, handler);
            Device = DirectXRenderContext.Instance.Device;

            // The path must be chosen before the textures are created, because
            // CreateSurfaceTextures makes sharedBuffer shared or staging according to whether a
            // D3DImage exists.
            InitializeChartRenderSurfaceForDirect3D9Interop();
            CreateSurfaceTextures(width, height);

            Buffers = new TextureCache();
            IsInitialized = true;
        }
    }

    /// <summary>
    /// Disposes the shared render context, releases this instance's textures and views, and leaves
    /// the renderer uninitialized, so Start can run again.
    /// </summary>
    internal void Shutdown()
    {
        lock (m_lockD3DImageOperation)
        {
            DirectXRenderContext.DisposeInstance();
            Dispose();
            IsInitialized = false;
        }
    }

    internal void ReleaseResources()
    {
        lock (m_lockD3DImageOperation)
        {
            // Releasing before Start or twice in a row does nothing.
            if (!IsInitialized)
            {
                return;
            }

            Disposer.RemoveAndDispose(RenderTargetView);
            Disposer.RemoveAndDispose(renderBuffer);
            Disposer.RemoveAndDispose(sharedBuffer);
            Disposer.RemoveAndDispose(DepthStencilView);
            Disposer.RemoveAndDispose(depthBuffer);
            Disposer.RemoveAndDispose(Buffers);
            Disposer.RemoveAndDispose(_texture3D);
            Disposer.RemoveAndDispose(_surfaceFb);

            // Clearing these makes IsSurfaceReady return false and makes InitializeRenderInterop
            // rebuild the textures on the next refresh.
            renderBuffer = null;
            sharedBuffer = null;
            IsInitialized = false;
        }
    }

    /// <summary>
    /// Called from Start and from InitializeRenderInterop. It stores the size, replaces all
    /// size-dependent textures and views, and sets _forceReinit so the Direct3D9 texture is opened
    /// again for the new shared buffer.
    /// </summary>
    internal void CreateSurfaceTextures(int width, int height)
    {
        Width = width;
        Height = height;

        // Get rid of the previous views and textures
        Disposer.RemoveAndDispose(RenderTargetView);
        Disposer.RemoveAndDispose(renderBuffer);
        Disposer.RemoveAndDispose(sharedBuffer);
        Disposer.RemoveAndDispose(depthBuffer);
        Disposer.RemoveAndDispose(DepthStencilView);
        renderBuffer = null;
        sharedBuffer = null;

        // Create the texture that can be shared
        // We can only output to : ShaderResourceView, RenderTargetView, or UnorderedAccessView
        var offscreenTextureDesc = new Texture2DDescription
        {
            BindFlags = BindFlags.ShaderResource | BindFlags.RenderTarget,
            Format = SharpDX.DXGI.Format.B8G8R8A8_UNorm,
            Width = width,
            Height = height,
            MipLevels = 1,
            SampleDescription = new SharpDX.DXGI.SampleDescription(1, 0),
            Usage = ResourceUsage.Default,
            OptionFlags = ResourceOptionFlags.None,
            CpuAccessFlags = CpuAccessFlags.None,
            ArraySize = 1
        };

        if (!IsD3DImageCreated())
        {
            offscreenTextureDesc.OptionFlags = ResourceOptionFlags.None;
        }

        // The depth texture copies the size and sample settings of the color texture and differs
        // only in format and bind flag.
        var depthTextureDesc = offscreenTextureDesc;
        depthTextureDesc.Format = SharpDX.DXGI.Format.D32_Float_S8X24_UInt;
        depthTextureDesc.BindFlags = BindFlags.DepthStencil;

        // Device is set only in Start, so calling this before Start throws here.
        if (Device == null)
        {
            throw new InvalidOperationException();
        }

        renderBuffer = new Texture2D(Device, offscreenTextureDesc);
        // sharedBuffer uses the same size as renderBuffer, with usage and flags chosen for the
        // active path: CPU readable for the bitmap copy, or shared for Direct3D9.
        if (!IsD3DImageCreated())
        {
            offscreenTextureDesc.Usage = ResourceUsage.Staging;
            offscreenTextureDesc.CpuAccessFlags = CpuAccessFlags.Read;
            offscreenTextureDesc.BindFlags = BindFlags.None;
        }
        else
        {
            offscreenTextureDesc.OptionFlags = ResourceOptionFlags.Shared;
            offscreenTextureDesc.BindFlags = BindFlags.RenderTarget | BindFlags.ShaderResource;
        }
        sharedBuffer = new Texture2D(Device, offscreenTextureDesc);

        // Create the render target view
        RenderTargetView = new RenderTargetView(Device, renderBuffer);

        depthBuffer = new Texture2D(Device, depthTextureDesc);
        DepthStencilView = new DepthStencilView(Device, depthBuffer);

        // Force the shared texture to be re-created on the next refresh
        _forceReinit = true;
    }

    private void InitializeRenderInterop()
    {
        lock (m_lockD3DImageOperation)
        {
            // Textures are rebuilt when the path has just switched, since sharedBuffer must change
            // between staging and shared, or when ReleaseResources has cleared renderBuffer.
            if (InitializeChartRenderSurfaceForDirect3D9Interop() || renderBuffer == null)
            {
                // A zero or negative stored size, as before any CreateSurfaceTextures call, cannot
                // produce textures and is reported by throwing.
                if (Width <= 0 || Height <= 0)
                {
                    throw new InvalidOperationException(StringResources.GetString(33675));
                }

                CreateSurfaceTextures(Width, Height);

                if (renderBuffer == null)
                {
                    throw new InvalidOperationException(StringResources.GetString(33779));
                }
            }

            // In fallback mode there is no Direct3D9 side to set up.
            if (!IsD3DImageCreated())
            {
                return;
            }

            // Attempt to open the Direct3D9 texture
            using (var resource = sharedBuffer.QueryInterface<SharpDX.DXGI.Resource>())
            {
                Disposer.RemoveAndDispose(_texture3D);

                // The DXGI shared handle lets the new Direct3D9 texture alias sharedBuffer's
                // memory; its size is taken from renderBuffer, which has the same dimensions.
                IntPtr sharedHandle = resource.SharedHandle;
                var device9 = DirectXRenderContext.Instance.Direct3D9Device;

                Disposer.RemoveAndDispose(_texture3D);
                _texture3D = new SharpDX.Direct3D9.Texture(device9, renderBuffer.Description.Width, renderBuffer.Description.Height, 1, SharpDX.Direct3D9.Usage.RenderTarget, SharpDX.Direct3D9.Format.A8R8G8B8, SharpDX.Direct3D9.Pool.Default, ref sharedHandle);

                using (var surface = _texture3D.GetSurfaceLevel(0))
                {
                    // The texture's top surface becomes render target 0 of the shared Direct3D9
                    // device.
                    DirectXRenderContext.Instance.Direct3D9Device.SetRenderTarget(0, surface);
                }

                // Now create a surface to store the front buffer from which we wish to read
                Disposer.RemoveAndDispose(_surfaceFb);
                _surfaceFb = SharpDX.Direct3D9.Surface.CreateOffscreenPlain(
                    device9, renderBuffer.Description.Width,
                    renderBuffer.Description.Height, SharpDX.Direct3D9.Format.A8R8G8B8, SharpDX.Direct3D9.Pool.SystemMemory);
            }
        }
    }

    /// <summary>
    /// When the D3DImage front buffer becomes available again or is lost, the Direct3D9 texture is
    /// rebuilt and a frame is presented at once; with no render context it only logs and returns.
    /// </summary>
    private void _d3DImage_IsFrontBufferAvailableChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if (DirectXRenderContext.Instance == null)
        {
            SciChartDebugLogger.Instance.WriteLine(StringResources.GetString(33555));
            return;
        }

        try
        {
            _forceReinit = true;

            Refresh();
        }
        catch (Exception ex)
        {
            HandleException(ex);
        }
    }

    /// <summary>
    /// Returns true only when a subscriber received the exception, and false when nothing was
    /// listening.
    /// </summary>
    public bool HandleException(Exception ex)
    {
        var h = ErrorOccurred;

        // Only proceed if there is a client event handler wired up
        if (h != null)
        {
            var args = new DXErrorEventArgs { Exception = ex };
            h(this, args);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the static UseAlternativeFillSource flag; when a remote desktop session is detected
    /// it first sets another static flag on Direct3D11RenderSurface.
    /// </summary>
    internal static bool ShouldUseAlternativeFillSource()
    {
        if (RdpDetectionTimer.IsRemoteDesktop && !Direct3D11RenderSurface.mny)
        {
            Direct3D11RenderSurface.mny = true;
        }

        return Direct3D11RenderSurface.UseAlternativeFillSource;
    }

    /// <summary>
    /// Returns true when a D3DImage was created or detached, which tells InitializeRenderInterop
    /// that the textures must be rebuilt for the new path.
    /// </summary>
    private bool InitializeChartRenderSurfaceForDirect3D9Interop()
    {
        var changed = false;

        if (ShouldUseAlternativeFillSource())
        {
            // The D3DImage is not used, detach it if present
            if (IsD3DImageCreated())
            {
                // Unsubscribing stops the detached image from triggering Refresh.
                _d3DImage.IsFrontBufferAvailableChanged -= _d3DImage_IsFrontBufferAvailableChanged;
                _screenImage.Source = null;
                _d3DImage = null;
                changed = true;
            }

            return changed;
        }

        if (IsD3DImageCreated())
        {
            return changed;
        }

        // Attaching the new D3DImage as the Source and subscribing to its front buffer event puts
        // the renderer on the interop path from now on.
        _d3DImage = new D3DImage();
        _screenImage.Source = _d3DImage;
        _d3DImage.IsFrontBufferAvailableChanged += _d3DImage_IsFrontBufferAvailableChanged;
        changed = true;

        return changed;
    }

    private bool IsD3DImageCreated()
    {
        return _d3DImage != null;
    }

    /// <summary>
    /// Returns whether the Render Surface has a valid size and renderbuffer and can be rendered to
    /// </summary>
    public bool IsSurfaceReady()
    {
        // A surface can be drawn to only after textures exist at a positive size.
        return Width > 0 && Height > 0 && renderBuffer != null;
    }
}
