/*
 * Binds a Direct3D 11 render target to a WPF Image and presents each frame in one of two ways:
 * through a D3DImage backed by a Direct3D 9 texture that shares memory with the Direct3D 11 shadow
 * texture, or by copying the shadow texture into a WriteableBitmap on the CPU. Start subscribes to
 * the shared Direct3D11Renderer, picks the presentation mode and allocates the size-dependent
 * textures through ResizeViewport. Present then rebuilds textures lazily when they are marked
 * dirty and dispatches to the matching path. A remote desktop session, or the constructor flag,
 * forces the CPU path. Start, Stop, ReleaseResources and RecreateTextures serialize on one lock,
 * and failures during presentation go to OnDXError subscribers instead of being thrown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using SciChart.Core.Utility;
using SciChart.Drawing.DirectX.Common;
using SciChart.Drawing.DirectX.Context.D3D11;

using SharpDX;
using SharpDX.Direct3D11;

using Device = SharpDX.Direct3D11.Device;
using DeviceEx = SharpDX.Direct3D9.DeviceEx;
using Format = SharpDX.DXGI.Format;
using PresentFlags = SharpDX.DXGI.PresentFlags;
using SampleDescription = SharpDX.DXGI.SampleDescription;
using Surface = SharpDX.Direct3D9.Surface;
using Texture = SharpDX.Direct3D9.Texture;

namespace SciChart.Drawing.DirectX.Context
{
    internal class D3D11RenderContext: IDisposable
    {
        private readonly Image _outputImage;

        /// <summary>
        /// Render target that drawing writes into; its contents are copied into _shadowTexture on
        /// every present.
        /// </summary>
        private Texture2D _colorTexture;
        /// <summary>
        /// Copy target for _colorTexture: a CPU-readable staging texture on the WriteableBitmap
        /// path, or a shared texture whose handle opens _d3D9Texture on the D3DImage path.
        /// </summary>
        private Texture2D _shadowTexture;
        /// <summary>
        /// Depth-stencil texture sized like the color target; it backs DepthStencilView.
        /// </summary>
        private Texture2D _offscreenTexture2D;
        /// <summary>
        /// Non-null exactly when the D3DImage path is active, and ImageContainsD3D9Surface tests
        /// only this field.
        /// </summary>
        private D3DImage _d3DImage;
        private Texture _d3D9Texture;
        private Surface _offscreenSurface;

        private EventHandler<DXErrorEventArgs> _dxErrorHandlerF;

        private readonly object _sync = new object();
        private readonly bool _factorOutRdp;
        /// <summary>
        /// Starts true so the first Present builds the D3D9-side objects. ResizeViewport sets it
        /// again after every reallocation.
        /// </summary>
        private bool _textureDirty = true;

        internal D3D11RenderContext(Image outputImage, bool useRdpMode)
        {
            // The parameter name passed here is "image", not "outputImage".
            ThrowIf.Null(outputImage, "image");
            _factorOutRdp = useRdpMode;
            _outputImage = outputImage;
            this.ClearColor = new Color4(0.0f, 0.0f, 0.0f, 0.0f);
        }

        internal event EventHandler<DXErrorEventArgs> OnDXError
        {
            add
            {
                // Lock-free add: the combined delegate is swapped in only if the field still holds
                // the value read; otherwise the loop retries with the newer value, so concurrent
                // subscribers are not lost.
                EventHandler<DXErrorEventArgs> dxErrorHandler = _dxErrorHandlerF;
                EventHandler<DXErrorEventArgs> dxErrorHandler2;
                do
                {
                    dxErrorHandler2 = dxErrorHandler;
                    EventHandler<DXErrorEventArgs> value2 = (EventHandler<DXErrorEventArgs>) Delegate.Combine(dxErrorHandler2, value);
                    dxErrorHandler = System.Threading.Interlocked.CompareExchange(ref _dxErrorHandlerF, value2, dxErrorHandler2);
                }
                while (dxErrorHandler != dxErrorHandler2);
            }

            remove
            {
                EventHandler<DXErrorEventArgs> dxErrorHandler = _dxErrorHandlerF;
                EventHandler<DXErrorEventArgs> dxErrorHandler2;
                do
                {
                    dxErrorHandler2 = dxErrorHandler;
                    // Same compare-and-swap retry as add, using Delegate.Remove.
                    EventHandler<DXErrorEventArgs> value2 = (EventHandler<DXErrorEventArgs>)Delegate.Remove(dxErrorHandler2, value);
                    dxErrorHandler = System.Threading.Interlocked.CompareExchange(ref _dxErrorHandlerF, value2, dxErrorHandler2);
                }
                while (dxErrorHandler != dxErrorHandler2);
            }
        }

        public RenderTargetView ColorTargetView { get; private set; }

        public Device D3D11Device { get; private set; }

        public DepthStencilView DepthStencilView { get; private set; }

        public Color4 ClearColor { get; private set; }

        public HostTextureCache TextureCache { get; private set; }

        /// <summary>
        /// True if <see cref="Start"/> has been called, False otherwise
        /// </summary>
        internal bool Started { get; private set; }

        internal int TargetWidth { get; private set; }

        internal int TargetHeight { get; private set; }

        public void Dispose()
        {
            ReleaseResources();
        }

        /// <summary>
        /// Presentation path is chosen per call: the D3D9 interop path while a D3DImage exists, the
        /// WriteableBitmap copy otherwise.
        /// </summary>
        public void Present()
        {
            if (_textureDirty)
            {
                // Runs after each ResizeViewport, and after a lost device, so the D3D9 texture is
                // reopened on the new shared handle before presenting.
                RecreateTextures();
                _textureDirty = false;
            }

            if (ImageContainsD3D9Surface())
            {
                PresentD3D9Surface();
            }
            else
            {
                PresentManagedPixelValues();
            }
        }

        /// <summary>
        /// Presents the output texture from Direct3D11 implementation into the output image using the D3D9 surface extraction method
        /// </summary>
        private void PresentD3D9Surface()
        {
            try
            {
                // Copying into the shared shadow texture is what makes the frame visible to the
                // D3D9 texture opened on the same handle.
                Direct3D11Renderer.Instance.ImmediateContext.CopyResource(_colorTexture, _shadowTexture);
                Direct3D11Renderer.Instance.SwapChain.Present(0, PresentFlags.None);
                if (Direct3D11RenderSurface.EnableForceWaitForGPU)
                {
                    Direct3D11Renderer.Instance.WaitForGPU();
                }

                // Nothing is shown until RecreateTextures has created the D3D9 texture.
                if (_d3D9Texture == null)
                {
                    return;
                }

                Direct3D11Renderer.Instance.D3D9Device.TestCooperativeLevel();

                lock (_d3D9Texture)
                {
                    Direct3D11Renderer.Instance.D3D9Device.BeginScene();

                    // Lock the backbuffer (required so we can copy from it into the Image.Source)
                    using (Surface d3D9SurfaceLevel = _d3D9Texture.GetSurfaceLevel(0))
                    {
                        // D3DImage requires Lock/Unlock around SetBackBuffer and AddDirtyRect; the
                        // finally releases the lock even if either call throws.
                        _d3DImage.Lock();
                        try
                        {
                            _d3DImage.SetBackBuffer(D3DResourceType.IDirect3DSurface9, d3D9SurfaceLevel.NativePointer);
                            // Marks the whole image dirty, so WPF recomposites the full frame.
                            _d3DImage.AddDirtyRect(new Int32Rect(0, 0, _d3DImage.PixelWidth, _d3DImage.PixelHeight));
                        }
                        finally
                        {
                            _d3DImage.Unlock();
                        }
                    }
  
                    Direct3D11Renderer.Instance.D3D9Device.EndScene();
                    _outputImage.Source = _d3DImage;
                }
            }
            catch (Exception error)
            {
                OnError(error);
            }
        }

        /// <summary>
        /// Presents the output texture from Direct3D11 implementation into the output image using the System.Windows.Media.Imaging.WriteableBitmap method
        /// </summary>
        public unsafe void PresentManagedPixelValues()
        {
            try
            {
                Direct3D11Renderer.Instance.SwapChain.Present(0, PresentFlags.None);
                if (Direct3D11RenderSurface.EnableForceWaitForGPU)
                {
                    Direct3D11Renderer.Instance.WaitForGPU();
                }

                WriteableBitmap managedBitmap = _outputImage.Source as WriteableBitmap;
                // An existing bitmap is reused only when its size matches the current target;
                // after a resize a new bitmap is created and assigned to the Image below.
                if (managedBitmap == null || managedBitmap.PixelWidth != TargetWidth || managedBitmap.PixelHeight != TargetHeight)
                {
                    managedBitmap = BitmapFactory.New(TargetWidth, TargetHeight);
                }

                managedBitmap.Lock();
                try
                {
                    DataStream textureStream = null;
                    // Copies the GPU render target into the staging texture, because only the
                    // staging texture can be mapped for CPU reads.
                    Direct3D11Renderer.Instance.ImmediateContext.CopyResource(_colorTexture, _shadowTexture);
                    var destData = Direct3D11Renderer.Instance.ImmediateContext.MapSubresource(_shadowTexture, 0, MapMode.Read,
                                                                                                MapFlags.None, out textureStream);
                    try
                    {
                        int targetIndex = 0;
                        int* backBuffer = (int*)managedBitmap.BackBuffer.ToPointer();
                        int* sourcePointer = (int*)destData.DataPointer.ToPointer();
                        // RowPitch is in bytes and may exceed width * 4 because of row padding.
                        // Dividing by 4 gives the source stride in ints: for example, a width of
                        // 100 with a RowPitch of 512 reads source rows 128 ints apart, while
                        // targetIndex advances 100 ints per row.
                        int strideAdjusted = destData.RowPitch / 4;
                        for (int row = 0; row < TargetHeight; row++)
                        {
                            BlitHelpers.BlitPerChannelAlpha(sourcePointer + row * strideAdjusted, backBuffer + targetIndex, TargetWidth);
                            targetIndex += TargetWidth;
                        }
                    }
                    finally
                    {
                        // Unmapping in finally keeps the staging texture usable by the next frame
                        // even if the copy loop throws.
                        Direct3D11Renderer.Instance.ImmediateContext.UnmapSubresource(_shadowTexture, 0);
                    }
                    managedBitmap.AddDirtyRect(new Int32Rect(0, 0, TargetWidth, TargetHeight));
                }
                finally
                {
                    managedBitmap.Unlock();
                }

                _outputImage.Source = managedBitmap;
            }
            catch (Exception error)
            {
                // The exception is swallowed here whether or not a handler was attached.
                var handled = OnError(error);
            }
        }

        internal void Start(int targetWidth, int targetHeight, EventHandler<DXErrorEventArgs> errorHandler)
        {
            // Guarded by the started flag, so repeated calls under the lock are ignored until Stop
            // or ReleaseResources clears it.
            lock (_sync)
            {
                if (Started)
                {
                    return;
                }

                Direct3D11Renderer.Subscribe(targetWidth, targetHeight, errorHandler);

                // The device must be assigned before ResizeViewport, which throws when D3D11Device
                // is null.
                this.D3D11Device = Direct3D11Renderer.Instance.Device;

                // Selects the presentation mode before the textures are sized, because
                // ResizeViewport shapes the shadow texture differently for each mode.
                bool createdRenderer = CreateRenderer();
                ResizeViewport(targetWidth, targetHeight);
                this.TextureCache = new HostTextureCache();
                Started = true;
            }
        }

        internal void Stop()
        {
            lock (_sync)
            {
                Direct3D11Renderer.Unsubscribe();
                // Dispose runs ReleaseResources, which returns without releasing anything when
                // Started is already false.
                Dispose();
                Started = false;
            }
        }

        internal void ReleaseResources()
        {
            lock (_sync)
            {
                if (!Started)
                {
                    return;
                }

                // Releases every GPU and D3D9 object tied to the current size and mode; the
                // D3DImage and its event subscription stay in place.
                Disposer.RemoveAndDispose(this.ColorTargetView);
                Disposer.RemoveAndDispose(_colorTexture);
                Disposer.RemoveAndDispose(_shadowTexture);
                Disposer.RemoveAndDispose(this.DepthStencilView);

                Disposer.RemoveAndDispose(_offscreenTexture2D);
                Disposer.RemoveAndDispose(this.TextureCache);
                Disposer.RemoveAndDispose(_d3D9Texture);
                Disposer.RemoveAndDispose(_offscreenSurface);

                _colorTexture = null;
                _shadowTexture = null;

                Started = false;
            }
        }

        /// <summary>
        /// Reallocates all size-dependent GPU resources. It takes no lock itself and is called
        /// under _sync from Start and RecreateTextures.
        /// </summary>
        internal void ResizeViewport(int width, int height)
        {
            this.TargetWidth = width;
            this.TargetHeight = height;

            Disposer.RemoveAndDispose(this.ColorTargetView);
            Disposer.RemoveAndDispose(_colorTexture);
            Disposer.RemoveAndDispose(_shadowTexture);
            Disposer.RemoveAndDispose(_offscreenTexture2D);

            Disposer.RemoveAndDispose(this.DepthStencilView);
            
            var queryDesc = new QueryDescription { Flags = QueryFlags.None, Type = QueryType.Event };

            _colorTexture = null;
            _shadowTexture = null;

            // One mip level, a single sample and a B8G8R8A8 format; the same description is
            // reused, with changes, for the shadow and depth textures.
            var textureDescription = new Texture2DDescription
            {
                BindFlags = BindFlags.RenderTarget | BindFlags.ShaderResource,
                Format = Format.B8G8R8A8_UNorm,
                Width = width,
                Height = height,
                MipLevels = 1,
                SampleDescription = new SampleDescription(1, 0),
                Usage = ResourceUsage.Default,
                OptionFlags = ResourceOptionFlags.None,
                CpuAccessFlags = CpuAccessFlags.None,
                ArraySize = 1
            };

            if (!ImageContainsD3D9Surface())
            {
                textureDescription.OptionFlags = ResourceOptionFlags.None;
            }

            // The depth-stencil texture copies the color texture's size and sample settings so the
            // two can be bound together.
            Texture2DDescription depthBufferDesc = textureDescription;
            depthBufferDesc.Format = Format.D32_Float_S8X24_UInt;
            depthBufferDesc.BindFlags = BindFlags.DepthStencil;

            if (this.D3D11Device == null)
            {
                throw new InvalidOperationException();
            }

            _colorTexture = new Texture2D(this.D3D11Device, textureDescription);

            // The CPU path needs a readable staging copy with no bindings. The D3D9 path needs a
            // shared, bindable texture so that a handle can be taken from it.
            if (!ImageContainsD3D9Surface())
            {
                textureDescription.Usage = ResourceUsage.Staging;
                textureDescription.CpuAccessFlags = CpuAccessFlags.Read;
                textureDescription.BindFlags = BindFlags.None;
            }
            else
            {
                textureDescription.OptionFlags = ResourceOptionFlags.Shared;
                textureDescription.BindFlags = BindFlags.ShaderResource | BindFlags.RenderTarget;
            }

            _shadowTexture = new Texture2D(this.D3D11Device, textureDescription);
            this.ColorTargetView = new RenderTargetView(this.D3D11Device, _colorTexture);
            _offscreenTexture2D = new Texture2D(this.D3D11Device, depthBufferDesc);
            this.DepthStencilView = new DepthStencilView(this.D3D11Device, _offscreenTexture2D);

            // Defers creation of the D3D9 texture to the next Present, which runs
            // RecreateTextures.
            _textureDirty = true;
        }

        private void RecreateTextures()
        {
            lock (_sync)
            {
                // Reallocates when the presentation mode has just changed, or when no color
                // texture exists, at the last stored size. A zero size cannot be rebuilt and
                // raises an exception.
                if (CreateRenderer() || _colorTexture == null)
                {
                    if ((TargetWidth > 0) && (TargetHeight > 0))
                    {
                        ResizeViewport(TargetWidth, TargetHeight);
                    }
                    else
                    {
                        throw new InvalidOperationException("Attempted to recreate textures, but TargetWidth or TargetHeight is zero");
                    }

                    if (_colorTexture == null)
                    {
                        throw new InvalidOperationException("Failed to recreate ColorTexture");
                    }
                }

                if (this.ImageContainsD3D9Surface())
                {
                    // The DXGI interface exposes the shared handle of the shadow texture, which
                    // the D3D9 texture below opens as the same memory.
                    using (var resource = _shadowTexture.QueryInterface<SharpDX.DXGI.Resource>())
                    {
                        Disposer.RemoveAndDispose(_d3D9Texture);
                        var sharedHandle = resource.SharedHandle;
                        DeviceEx d3DDevice = Direct3D11Renderer.Instance.D3D9Device;

                        Disposer.RemoveAndDispose(_d3D9Texture);
                        // The D3D9 texture matches the Direct3D 11 size, and its A8R8G8B8 format
                        // stores the same byte order as B8G8R8A8.
                        _d3D9Texture = new Texture(
                            Direct3D11Renderer.Instance.D3D9Device,
                            _colorTexture.Description.Width,
                            _colorTexture.Description.Height,
                            1,
                            SharpDX.Direct3D9.Usage.RenderTarget,
                            SharpDX.Direct3D9.Format.A8R8G8B8,
                            SharpDX.Direct3D9.Pool.Default,
                            ref sharedHandle);

                        using (Surface renderTargetSurface = _d3D9Texture.GetSurfaceLevel(0))
                        {
                            Direct3D11Renderer.Instance.D3D9Device.SetRenderTarget(0, renderTargetSurface);
                        }
                        Disposer.RemoveAndDispose(_offscreenSurface);
                        _offscreenSurface = Surface.CreateOffscreenPlain(d3DDevice, _colorTexture.Description.Width, _colorTexture.Description.Height, SharpDX.Direct3D9.Format.A8R8G8B8,
                                                                         SharpDX.Direct3D9.Pool.SystemMemory);
                    }
                }
            }
        }

        /// <summary>
        /// Handles IsFrontBufferAvailableChanged on the D3DImage by forcing a texture rebuild and
        /// presenting again; any failure goes to OnError.
        /// </summary>
        private void CheckForLostDevice(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (Direct3D11Renderer.Instance == null)
            {
                SciChartDebugLogger.Instance.WriteLine("Direct3D11Image::OnIsFrontBufferAvailableChanged() : Direct3D11Renderer.Instance is null. returning..");
                return;
            }

            try
            {
                // RecreateTextures() due to _textureDirty last texture is disposed if created
                _textureDirty = true;
                this.Present();
            }
            catch (Exception error)
            {
                this.OnError(error);
            }
        }

        public bool OnError(Exception exception)
        {
            // The handler is copied to a local so a concurrent removal cannot null it between the
            // check and the call.
            EventHandler<DXErrorEventArgs> handler = this._dxErrorHandlerF;
            if (handler != null)
            {
                DXErrorEventArgs eventArgs = new DXErrorEventArgs
                {
                    Exception = exception
                };
                handler(this, eventArgs);
                // The return value tells callers whether any subscriber received the error.
                return true;
            }

            return false;
        }

        /// <summary>
        /// True when the constructor flag requested it; otherwise it follows
        /// RdpDetectionTimer.IsRemoteDesktop.
        /// </summary>
        private bool ShouldFactorOutRdp
        {
            get
            {
                if (!_factorOutRdp)
                {
                    return RdpDetectionTimer.IsRemoteDesktop;
                }

                return true;
            }
        }

        /// <summary>
        /// Returns true only when the presentation mode changes. In a remote session an existing
        /// D3DImage is detached and dropped, which selects the CPU path. Otherwise a D3DImage is
        /// created if none exists. Both changes make RecreateTextures reallocate.
        /// </summary>
        private bool CreateRenderer()
        {
            var fallBackChart = false;

            if (ShouldFactorOutRdp)
            {
                if (ImageContainsD3D9Surface())
                {
                    // The lost-device handler is unhooked before the image is dropped, so the
                    // discarded D3DImage no longer calls back into this context.
                    _d3DImage.IsFrontBufferAvailableChanged -= this.CheckForLostDevice;
                    _outputImage.Source = null;
                    _d3DImage = null;
                    fallBackChart = true;
                }
            }
            else
            {
                if (!ImageContainsD3D9Surface())
                {
                    _d3DImage = new D3DImage();
                    _outputImage.Source = _d3DImage;
                    _d3DImage.IsFrontBufferAvailableChanged += this.CheckForLostDevice;
                    fallBackChart = true;
                }
            }

            return fallBackChart;
        }

        private bool ImageContainsD3D9Surface()
        {
            return _d3DImage != null;
        }

        /// <summary>
        /// Ready only after a positive size has been set and the color texture has been allocated.
        /// </summary>
        public bool IsRenderTargetReady()
        {
            if (TargetWidth <= 0 || TargetHeight <= 0)
            {
                return false;
            }

            if (_colorTexture == null)
            {
                return false;
            }

            return true;
        }
    }
}
