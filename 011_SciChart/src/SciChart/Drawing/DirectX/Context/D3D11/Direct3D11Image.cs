/*
 * Shows Direct3D 11 rendering in a WPF Image, either by sharing the GPU texture with a D3DImage
 * through a D3D9 texture or by copying pixels into a WriteableBitmap. StartD3DIfNotStarted starts
 * the shared renderer, picks the mode and builds the targets that callers draw into through
 * ColorTargetView and DepthStencilView. FillSource then publishes each frame. When a D3DImage
 * exists, the color texture is copied into a shared resolve texture that D3D9 opens as the
 * D3DImage back buffer. Otherwise the resolve texture is a CPU-readable staging texture that is
 * copied row by row into a bitmap. _isAliasTextureInvocationRequired makes the next FillSource
 * re-alias after targets change, and _syncRoot serialises start, dispose and aliasing.
 */
using System;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using SciChart.Core.Utility;
using SciChart.Drawing.DirectX.Common;
using SciChart.Drawing.DirectX.Rendering;
using SharpDX;
using SharpDX.Direct3D11;
using DX11 = SharpDX.Direct3D11;
using D3D9 = SharpDX.Direct3D9;

namespace SciChart.Drawing.DirectX.Context.D3D11
{
    /// <summary>
    ///     D3DImage (D3D9) to D3D10 supporting class
    /// </summary>
    /// <remarks>
    ///     Has a D3D11 render target on the front end, and a D3D9 texture on its back end.
    /// </remarks>
    internal class Direct3D11Image : IDisposable
    {
        /// <summary>
        /// Target control whose Source becomes either the D3DImage or a WriteableBitmap, depending
        /// on the mode.
        /// </summary>
        private readonly Image _image;
        /// <summary>
        /// Render target that drawing goes into; each frame it is copied into _resolveTexture
        /// before display.
        /// </summary>
        private Texture2D _colorTexture;
        private Texture2D _depthTexture;
        /// <summary>
        /// With a D3DImage this is a shared texture whose handle opens _dx9Texture; without one it
        /// is a staging texture that is mapped for CPU reads.
        /// </summary>
        private Texture2D _resolveTexture;
        /// <summary>
        /// Null when the alternative fill source is required; CheckD3DImageAvailable tests this
        /// field, so it selects the path everywhere.
        /// </summary>
        private D3DImage _d3dImage;
        /// <summary>
        /// D3D9 view of _resolveTexture's shared handle, bound as the D3DImage back buffer;
        /// FillSourceD3DImage returns early while it is null.
        /// </summary>
        private D3D9.Texture _dx9Texture;
        private D3D9.Surface _dx9BackBufferCopySurface;
        private readonly object _syncRoot = new object();

        /// <summary>
        /// Starts true so the first frame aliases; set again by CreateAndBindTargets and by
        /// front-buffer changes, because the old D3D9 texture refers to the previous shared handle.
        /// </summary>
        private bool _isAliasTextureInvocationRequired = true;

        internal Direct3D11Image(Image image, bool useAlternativeFillSource)
        {
            Guard.NotNull(image, "image");

            _useAlternativeFillSource = useAlternativeFillSource;
            _image = image;
            // Transparent black: all four components are zero.
            ClearColor = new Color4(0.0f, 0.0f, 0.0f, 0.0f);
        }

        public RenderTargetView ColorTargetView { get; private set; }

        public DX11.Device D3D11Device { get; private set; }

        public DepthStencilView DepthStencilView { get; private set; }

        public Color4 ClearColor { get; private set; }

        public TextureCache TextureCache { get; private set; }

        /// <summary>
        /// True only between a completed StartD3DIfNotStarted and DisposeD3DResources; both methods
        /// check it to ignore repeat calls.
        /// </summary>
        internal bool Started { get; private set; }

        /// <summary>
        /// Size from the last CreateAndBindTargets; AliasDx10Texture rebuilds at this size, and the
        /// bitmap path uses it as the copy bounds.
        /// </summary>
        internal int TargetWidth { get; private set; }

        internal int TargetHeight { get; private set; }

        #region IDisposable members

        public void Dispose()
        {
            DisposeD3DResources();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Aliasing runs before the path is chosen, so a mode switch detected there recreates the
        /// targets before this frame is shown.
        /// </summary>
        public void FillSource()
        {
            if (_isAliasTextureInvocationRequired)
            {
                AliasDx10Texture();
                // Cleared only after aliasing returns; if it throws, the flag stays set and the
                // next call retries.
                _isAliasTextureInvocationRequired = false;
            }

            if (CheckD3DImageAvailable())
            {
                FillSourceD3DImage();
            }
            else
            {
                FillSourceNoD3DImage();
            }
        }

        #endregion

        private void FillSourceD3DImage()
        {
            try
            {
                // Copying into the shared resolve texture lets D3D9 read a finished frame while
                // later drawing goes into _colorTexture.
                Direct3D11Renderer.Instance._d3d11DeviceContext.CopyResource(_colorTexture, _resolveTexture);
                Direct3D11Renderer.Instance._swapChain.Present(0, SharpDX.DXGI.PresentFlags.None);

                if (Direct3D11RenderSurface.EnableForceWaitForGPU)
                {
                    Direct3D11Renderer.Instance.WaitForGPU();
                }

                // Another thread uses markers for disabling the chart. On XP Pro the D3DImage isn't disposed by this moment
                if (_dx9Texture == null)
                {
                    return;
                }

                Direct3D11Renderer.Instance._dx9Device.TestCooperativeLevel();

                // Locks the texture instance itself, so code locking the same object cannot run
                // while the back buffer is rebound.
                lock (_dx9Texture)
                {
                    Direct3D11Renderer.Instance._dx9Device.BeginScene();

                    using (D3D9.Surface surface = _dx9Texture.GetSurfaceLevel(0))
                    {
                        // D3DImage needs Lock before SetBackBuffer and AddDirtyRect; the finally
                        // block unlocks even if either call throws.
                        _d3dImage.Lock();
                        try
                        {
                            // Rebinding each frame keeps the D3DImage on the current surface,
                            // including after re-aliasing replaced _dx9Texture.
                            _d3dImage.SetBackBuffer(D3DResourceType.IDirect3DSurface9, surface.NativePointer);

                            // Invalidate the entire back buffer
                            _d3dImage.AddDirtyRect(new Int32Rect(0, 0, _d3dImage.PixelWidth, _d3dImage.PixelHeight));
                        }
                        finally
                        {
                            _d3dImage.Unlock();
                        }
                    }

                    Direct3D11Renderer.Instance._dx9Device.EndScene();

                    // Reassigning Source restores the D3DImage if Source had been replaced or
                    // cleared.
                    _image.Source = _d3dImage;
                }
            }
            catch (Exception ex)
            {
                // Failures are passed to the renderer's render-failed callback instead of reaching
                // the caller.
                Direct3D11Renderer.Instance.HandleRenderFailedCallback(ex);
            }
        }

        /// <summary>
        /// Bitmap path, used when no D3DImage exists: it presents, copies into the staging texture,
        /// maps it and copies the pixels into a WriteableBitmap.
        /// </summary>
        public void FillSourceNoD3DImage()
        {
            try
            {
                Direct3D11Renderer.Instance._swapChain.Present(0, SharpDX.DXGI.PresentFlags.None);

                if (Direct3D11RenderSurface.EnableForceWaitForGPU)
                {
                    Direct3D11Renderer.Instance.WaitForGPU();
                }

                WriteableBitmap wb = _image.Source as WriteableBitmap;
                // The current bitmap is reused only at the target size; after a resize from
                // 800x600 to 1024x768, a new 1024x768 bitmap is made.
                if (wb == null || wb.PixelWidth != TargetWidth || wb.PixelHeight != TargetHeight)
                {
                    wb = BitmapFactory.New(TargetWidth, TargetHeight);
                }
                wb.Lock();

                // Tracks whether the subresource is still mapped, so the finally block unmaps only
                // if an exception came before the normal unmap.
                var mapped = false;
                try
                {
                    DataStream st = null;
                    //Copy multimsampled target to 1 sample
                    Direct3D11Renderer.Instance._d3d11DeviceContext.CopyResource(_colorTexture, _resolveTexture);

                    //read data from resolved texture
                    DataBox map = Direct3D11Renderer.Instance._d3d11DeviceContext.MapSubresource(_resolveTexture, 0, MapMode.Read, SharpDX.Direct3D11.MapFlags.None, out st);
                    mapped = true;

                    unsafe
                    {
                        //prep pointers for fast memory copy
                        var backBufferPtr = (int*) wb.BackBuffer.ToPointer();
                        var srcPtr = (int*) map.DataPointer.ToPointer();
                        // RowPitch is in bytes and can be larger than Width*4; dividing by 4 gives
                        // the source stride in 32-bit pixels. For example, width 1000 with a
                        // 4096-byte pitch reads rows 1024 pixels apart.
                        int rowPitch = map.RowPitch/4;
                        // The destination index moves by exactly TargetWidth per row, while the
                        // source moves by rowPitch, so the padding is dropped.
                        int startIndex = 0;

                        for (int y = 0; y < TargetHeight; y++)
                        {
                            NativeMethods.CopyUnmanagedMemory(srcPtr + y*rowPitch, backBufferPtr + startIndex, TargetWidth);
                            startIndex += TargetWidth;
                        }
                    }

                    //Release.
                    mapped = false;
                    // The flag is cleared before unmapping so that a throwing Unmap is not
                    // repeated in finally.
                    Direct3D11Renderer.Instance._d3d11DeviceContext.UnmapSubresource(_resolveTexture, 0);

                    wb.AddDirtyRect(new Int32Rect(0, 0, TargetWidth, TargetHeight));
                }
                finally
                {
                    if (mapped)
                    {
                        Direct3D11Renderer.Instance._d3d11DeviceContext.UnmapSubresource(_resolveTexture, 0);
                    }
                    wb.Unlock();
                }

                _image.Source = wb;
            }
            catch (Exception ex)
            {
                Direct3D11Renderer.Instance.HandleRenderFailedCallback(ex);
            }
        }

        /// <summary>
        /// Runs under _syncRoot and does nothing once started. The order matters:
        /// CreateAndBindTargets needs D3D11Device and reads the mode set by UpdateD3DImageSatate to
        /// choose the kind of resolve texture.
        /// </summary>
        internal void StartD3DIfNotStarted(int width, int height,
            EventHandler<DXErrorEventArgs> initializationFailedHandler,
            EventHandler<DXErrorEventArgs> renderingFailedHandler)
        {
            lock (_syncRoot)
            {
                if (Started)
                {
                    return;
                }

                // Initialize the single static instance of the Direct3D manager
                Direct3D11Renderer.StartD3D(width, height, initializationFailedHandler);
                D3D11Device = Direct3D11Renderer.Instance._d3d11Device;

                UpdateD3DImageSatate();
                CreateAndBindTargets(width, height);

                TextureCache = new TextureCache();

                // Set last, so a throw during setup leaves Started false and a later call retries.
                Started = true;
            }
        }

        /// <summary>
        /// Returns at once when not started, so repeated Dispose calls do nothing. The D3DImage and
        /// its event subscription are left as they are.
        /// </summary>
        internal void DisposeD3DResources()
        {
            lock (_syncRoot)
            {
                if (!Started)
                {
                    return;
                }

                Disposer.RemoveAndDispose(ColorTargetView);
                Disposer.RemoveAndDispose(_colorTexture);
                Disposer.RemoveAndDispose(_resolveTexture);
                Disposer.RemoveAndDispose(DepthStencilView);
                Disposer.RemoveAndDispose(_depthTexture);
                Disposer.RemoveAndDispose(TextureCache);
                Disposer.RemoveAndDispose(_dx9Texture);

                Disposer.RemoveAndDispose(_dx9BackBufferCopySurface);

                // Nulled so that, if the object is started again, AliasDx10Texture sees no color
                // texture and rebuilds the targets.
                _colorTexture = null;
                _resolveTexture = null;

                Started = false;
            }
        }

        /// <summary>
        /// Rebuilds all targets at width x height. The resolve texture is a CPU-read staging
        /// texture in bitmap mode and a shared render target in D3DImage mode. It ends by
        /// requesting re-aliasing.
        /// </summary>
        internal void CreateAndBindTargets(int width, int height)
        {
            // Stored first so that AliasDx10Texture can rebuild later at the same size.
            TargetWidth = width;
            TargetHeight = height;

            Disposer.RemoveAndDispose(ColorTargetView);

            Disposer.RemoveAndDispose(_colorTexture);
            Disposer.RemoveAndDispose(_resolveTexture);
            Disposer.RemoveAndDispose(_depthTexture);
            Disposer.RemoveAndDispose(DepthStencilView);

            var queryDescription = new SharpDX.Direct3D11.QueryDescription
                {
                    Flags = QueryFlags.None,
                    Type = DX11.QueryType.Event
                };

            _colorTexture = null;
            _resolveTexture = null;

            var colorDesc = new Texture2DDescription
                {
                    BindFlags = DX11.BindFlags.RenderTarget | DX11.BindFlags.ShaderResource,
                    Format = SharpDX.DXGI.Format.B8G8R8A8_UNorm,
                    Width = width,
                    Height = height,
                    MipLevels = 1,
                    SampleDescription = new SharpDX.DXGI.SampleDescription(1, 0),
                    // SampleCount may be equal to 1, since BGR 32 always supports this
                    Usage = DX11.ResourceUsage.Default,
                    OptionFlags = DX11.ResourceOptionFlags.None,
                    CpuAccessFlags = DX11.CpuAccessFlags.None,
                    ArraySize = 1
                };

            if (!CheckD3DImageAvailable())
            {
                colorDesc.OptionFlags = DX11.ResourceOptionFlags.None;
            }
            // Depth starts as a copy of the color description, so it has the same size and sample
            // count; only its format and bind flags change.
            Texture2DDescription depthDesc = colorDesc;
            depthDesc.Format = SharpDX.DXGI.Format.D32_Float_S8X24_UInt;
            depthDesc.BindFlags = BindFlags.DepthStencil;

            // Thrown when called before StartD3DIfNotStarted has set the device.
            if (D3D11Device == null)
            {
                throw new InvalidOperationException();
            }

            _colorTexture = new Texture2D(D3D11Device, colorDesc);

            // The description is changed only after _colorTexture is created, so these settings
            // apply to the resolve texture alone.
            if (!CheckD3DImageAvailable())
            {
                colorDesc.Usage = ResourceUsage.Staging;
                colorDesc.CpuAccessFlags = CpuAccessFlags.Read;
                colorDesc.BindFlags = DX11.BindFlags.None;
            }
            else
            {
                // Shared makes DXGI expose a handle that the D3D9 device can open in
                // AliasDx10Texture.
                colorDesc.OptionFlags = DX11.ResourceOptionFlags.Shared;
                colorDesc.BindFlags = DX11.BindFlags.RenderTarget | DX11.BindFlags.ShaderResource;
            }
            _resolveTexture = new Texture2D(D3D11Device, colorDesc);

            ColorTargetView = new RenderTargetView(D3D11Device, _colorTexture);

            _depthTexture = new Texture2D(D3D11Device, depthDesc);

            DepthStencilView = new DepthStencilView(D3D11Device, _depthTexture);

            _isAliasTextureInvocationRequired = true;
        }

        /// <summary>
        ///     Alias the existing D3D10 target to a D3D9 texture that can be accessed via the D3DImage object.
        /// </summary>
        private void AliasDx10Texture()
        {
            lock (_syncRoot)
            {
                // UpdateD3DImageSatate runs first because it may create or drop the D3DImage, and
                // the resolve texture must then be rebuilt as shared or staging to match.
                if (UpdateD3DImageSatate() || _colorTexture == null)
                {
                    // Stops a rebuild before any size is known, for example FillSource before
                    // StartD3DIfNotStarted.
                    if (TargetWidth <= 0 || TargetHeight <= 0)
                    {
                        throw new InvalidOperationException(
                            "Attempted to recreate textures, but TargetWidth or TargetHeight is zero");
                    }

                    CreateAndBindTargets(TargetWidth, TargetHeight);
                    if (_colorTexture == null)
                    {
                        throw new InvalidOperationException("Failed to recreate ColorTexture");
                    }
                }

                // Bitmap mode has no D3D9 side, so there is nothing to alias.
                if (!CheckD3DImageAvailable())
                {
                    return;
                }

                using (var resource = _resolveTexture.QueryInterface<SharpDX.DXGI.Resource>())
                {
                    Disposer.RemoveAndDispose(_dx9Texture);

                    IntPtr sharedHandle = resource.SharedHandle;

                    D3D9.DeviceEx dx9DeviceEx = Direct3D11Renderer.Instance._dx9Device;

                    Disposer.RemoveAndDispose(_dx9Texture);

                    // Passing the existing shared handle opens the D3D11 resource instead of
                    // creating new memory; A8R8G8B8 has the same byte layout as B8G8R8A8.
                    _dx9Texture = new D3D9.Texture(Direct3D11Renderer.Instance._dx9Device, _colorTexture.Description.Width,
                        _colorTexture.Description.Height, 1, D3D9.Usage.RenderTarget, D3D9.Format.A8R8G8B8,
                        D3D9.Pool.Default,
                        ref sharedHandle);

                    using (D3D9.Surface renderTargetSurface = _dx9Texture.GetSurfaceLevel(0))
                    {
                        Direct3D11Renderer.Instance._dx9Device.SetRenderTarget(0, renderTargetSurface);
                    }

                    Disposer.RemoveAndDispose(_dx9BackBufferCopySurface);

                    _dx9BackBufferCopySurface = D3D9.Surface.CreateOffscreenPlain(dx9DeviceEx, _colorTexture.Description.Width,
                        _colorTexture.Description.Height, D3D9.Format.A8R8G8B8, D3D9.Pool.SystemMemory);
                }
            }
        }

        /// <summary>
        /// WPF raises this when the D3DImage front buffer becomes available or unavailable; it
        /// forces re-aliasing and refills the image.
        /// </summary>
        private void OnIsFrontBufferAvailableChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (Direct3D11Renderer.Instance == null)
            {
                SciChartDebugLogger.Instance.WriteLine(
                    "Direct3D11Image::OnIsFrontBufferAvailableChanged() : Direct3D11Renderer.Instance is null. returning..");
                return;
            }

            try
            {
                _isAliasTextureInvocationRequired = true;
                FillSource();
            }
            catch (Exception ex)
            {
                Direct3D11Renderer.Instance.HandleRenderFailedCallback(ex);
            }
        }

        #region Private properties

        private readonly bool _useAlternativeFillSource;

        #endregion

        #region Private methods

        /// <summary>
        /// The bitmap path is needed when it was requested at construction or when
        /// RdpDetectionTimer reports a remote desktop session.
        /// </summary>
        private bool CheckAlternativeFillSourceRequired()
        {
            return _useAlternativeFillSource || RdpDetectionTimer.IsRemoteDesktop;
        }

        /// <summary>
        /// Recreates D3DImage component if alternative fill source mode is not changed
        /// </summary>
        private bool UpdateD3DImageSatate()
        {
            var hasChanged = false;
            if (CheckAlternativeFillSourceRequired())
            {
                if (CheckD3DImageAvailable())
                {
                    _d3dImage.IsFrontBufferAvailableChanged -= OnIsFrontBufferAvailableChanged;
                    _image.Source = null;
                    _d3dImage = null;
                    hasChanged = true;
                }
            }
            else
            {
                if (!CheckD3DImageAvailable())
                {
                    _d3dImage = new D3DImage();
                    _image.Source = _d3dImage;
                    _d3dImage.IsFrontBufferAvailableChanged += OnIsFrontBufferAvailableChanged;
                    hasChanged = true;
                }
            }
            return hasChanged;
        }

        private bool CheckD3DImageAvailable()
        {
            return _d3dImage != null;
        }

        #endregion
    }
}
