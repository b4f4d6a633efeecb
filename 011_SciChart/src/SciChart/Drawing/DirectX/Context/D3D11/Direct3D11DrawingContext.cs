using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using SharpDX;
using SharpDX.D3DCompiler;
using SharpDX.Direct3D11;
using SharpDX.Direct3D9;
using SharpDX.DXGI;

using SciChart.Drawing.DirectX.Common;
using SciChart.Drawing.DirectX.Context.D3D9;
using SciChart.Core.Extensions;
using SciChart.Core.Utility;
using Device = SharpDX.Direct3D11.Device;
using Resource = SharpDX.Direct3D11.Resource;
using Format = SharpDX.DXGI.Format;
using MapFlags = SharpDX.Direct3D11.MapFlags;
using PresentFlags = SharpDX.DXGI.PresentFlags;
using Surface = SharpDX.Direct3D9.Surface;
using Usage = SharpDX.Direct3D9.Usage;

namespace SciChart.Drawing.DirectX.Context.D3D11
{
    /// <summary>
    /// Direct3D11 drawing context which presents DirectX rendering to the target Image element
    /// which was passed to the constructor, either through a D3DImage or a WriteableBitmap.
    /// </summary>
    internal class Direct3D11DrawingContext : IDisposable
    {
        private readonly Image _image;
        private readonly bool _avoidUsingExperimentalHack;

        private Texture2D _texRt;
        private Texture2D _texBackbuffer;
        private Texture2D _texStaging;
        private D3DImage _d3DImage;

        private Texture _texD3D9;
        private Surface _texSurfaceD3D9;
        private readonly object _syncRoot = new object();
        private bool _doInitialClear = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="Direct3D11DrawingContext"/> class
        /// using the specified image element.
        /// </summary>
        /// <param name="image">The image element to use for rendering.</param>
        /// <param name="avoidRdpHack">If true, always renders through a WriteableBitmap instead of a D3DImage.</param>
        internal Direct3D11DrawingContext(Image image, bool avoidRdpHack)
        {
            Guard.NotNull(image, nameof(image));
            _avoidUsingExperimentalHack = avoidRdpHack;
            _image = image;
            ClearColor = new Color4(0, 0, 0, 0);
        }

        /// <summary>
        /// Occurs when there is a Direct3D error in the renderer.
        /// </summary>
        internal event EventHandler<DXErrorEventArgs> ErrorOccurred;
        
        /// <summary>
        /// Gets the render target view of the color texture.
        /// </summary>
        public RenderTargetView ColorTargetView { get; private set; }

        /// <summary>
        /// Gets the Direct3D11 device.
        /// </summary>
        public Device D3D11Device { get; private set; }

        /// <summary>
        /// Gets the depth stencil view.
        /// </summary>
        public DepthStencilView DepthStencilView { get; private set; }

        /// <summary>
        /// Gets the clear color which is used when rendering a new frame.
        /// </summary>
        public Color4 ClearColor { get; private set; }

        /// <summary>
        /// Gets the cache of Textures used when drawing text or other rectangles.
        /// </summary>
        public TextureCache TextureCache { get; private set; }

        /// <summary>
        /// Gets a flag indicating that the renderer has been started.
        /// </summary>
        internal bool Started { get; private set; }

        /// <summary>
        /// Gets the width of the Direct3D target.
        /// </summary>
        internal int TargetWidth { get; private set; }

        /// <summary>
        /// Gets the height of the Direct3D target.
        /// </summary>
        internal int TargetHeight { get; private set; }

        /// <summary>
        /// Disposes of resources used by the Direct3DImage.
        /// </summary>
        public void Dispose()
        {
            DisposeResources();
        }

        /// <summary>
        /// Renders the frame. This method expects the renderer lock to be acquired.
        /// </summary>
        public void RenderFrame()
        {
            if (_doInitialClear)
            {
                // This fixes an issue on certain machines which have nvidia optimus tech,
                // where the graphics card takes a little bit longer to initialise and in the
                // meantime, whatever is at that memory location is displayed (old garbage data)
                CheckCreateTextures();
                _doInitialClear = false;
            }
            
            if (UseD3DImage())
            {
                RenderToD3DImage();
            }
            else
            {
                RenderToWriteableBitmap();
            }
        }

        /// <summary>
        /// Render to a D3DImage using Direct3D9 ex.
        /// </summary>
        private void RenderToD3DImage()
        {
            try
            {
                // Draw the scene.
                DxEngine.Instance.Context.CopyResource(_texRt, _texStaging);

                var hr = DxEngine.Instance.SwapChain.Present(0, PresentFlags.None);

                if (Direct3D11RenderSurface.EnableForceWaitForGPU)
                {
                    DxEngine.Instance.Flush();
                }

                // Don't need to present d3dimage anymore since this is being done through SwapChain
                // Only thing needed is to call d3dimage.lock, set back buffer to the td3d9Texture then unlock
                if (_texD3D9 == null)
                {
                    return;
                }
                
                var d3d9Device = DxEngine.Instance.D3D9Device;
                d3d9Device.TestCooperativeLevel();
                lock (_texD3D9)
                {
                    d3d9Device.BeginScene();
                    using (var surface = _texD3D9.GetSurfaceLevel(0))
                    {
                        // SetBackBuffer and AddDirtyRect are only valid while the D3DImage is
                        // locked. The dirty rect covers the whole image so WPF redraws every
                        // pixel.
                        _d3DImage.Lock();
                        try
                        {
                            _d3DImage.SetBackBuffer(D3DResourceType.IDirect3DSurface9, surface.NativePointer);
                            _d3DImage.AddDirtyRect(new Int32Rect(0, 0, _d3DImage.PixelWidth, _d3DImage.PixelHeight));
                        }
                        finally
                        {
                            _d3DImage.Unlock();
                        }
                    }

                    d3d9Device.EndScene();
                    _image.Source = _d3DImage;
                }
            }
            catch (Exception ex)
            {
                OnErrorOccured(ex);
            }
        }

        /// <summary>
        /// Render to a the WriteableBitmap using Direct3D11.
        /// </summary>
        public unsafe void RenderToWriteableBitmap()
        {
            try
            {
                // Draw the scene.
                var hr = DxEngine.Instance.SwapChain.Present(0, PresentFlags.None);
                if (Direct3D11RenderSurface.EnableForceWaitForGPU)
                {
                    DxEngine.Instance.Flush();
                }

                var writeableBitmap = (_image.Source as WriteableBitmap);
                // The existing bitmap is reused only when its size matches the target. Otherwise a
                // new one is made, so the copy loop never writes past its BackBuffer.
                if (writeableBitmap == null || (writeableBitmap.PixelWidth != TargetWidth || writeableBitmap.PixelHeight != TargetHeight))
                {
                    writeableBitmap = BitmapFactory.New(TargetWidth, TargetHeight);
                }

                // BackBuffer may only be written between Lock and Unlock. AddDirtyRect must also
                // come before Unlock for WPF to pick up the change.
                writeableBitmap.Lock();

                var mapped = false;
                try
                {
                    DataStream mappedStream = null;
                    // The render target has no CPU access, so it is first copied into the staging
                    // texture. That texture was created with Usage Staging and CpuAccessFlags.Read
                    // when not using D3DImage.
                    DxEngine.Instance.Context.CopyResource(_texRt, _texStaging);
                    var databox = DxEngine.Instance.Context.MapSubresource(_texStaging, 0, MapMode.Read, MapFlags.None, out mappedStream); // D3D11_MAP_READ
                    mapped = true;
                    int srcoffset = 0;

                    int* destPixelsPtr = (int*) writeableBitmap.BackBuffer.ToPointer();
                    int* srcPixelsPtr = (int*) databox.DataPointer.ToPointer();

                    // RowPitch is in bytes and can be wider than TargetWidth * 4 because the driver
                    // may pad each row. Dividing by 4 gives the source stride in 32-bit pixels. For
                    // example, a width of 1000 needs 4000 bytes per row, but a pitch of 4096 gives a
                    // stride of 1024 ints.
                    int srcRowStrideInInts = databox.RowPitch / 4;
                    
                    for (int i = 0; i < TargetHeight; i++)
                    {
                        // The source row start moves by the padded stride, while the destination is
                        // packed tightly at TargetWidth ints per row. This is why the two pointers
                        // advance differently.
                        FastMemcpy.Copy(srcPixelsPtr + i * srcRowStrideInInts, destPixelsPtr + srcoffset, TargetWidth);
                        srcoffset += TargetWidth;
                    }

                    // Unmap before the next frame's CopyResource writes into _texStaging again, and
                    // before the bitmap is handed back to WPF.
                    mapped = false;
                    DxEngine.Instance.Context.UnmapSubresource(_texStaging, 0);

                    writeableBitmap.AddDirtyRect(new Int32Rect(0, 0, TargetWidth, TargetHeight));
                }
                finally
                {
                    if (mapped)
                    {
                        DxEngine.Instance.Context.UnmapSubresource(_texStaging, 0);
                    }
                    writeableBitmap.Unlock();
                }

                _image.Source = writeableBitmap;
            }
            catch (Exception ex)
            {
                var handled = OnErrorOccured(ex);
            }
        }

        /// <summary>
        /// Starts the renderer.
        /// </summary>
        /// <param name="width">The width of the render surface.</param>
        /// <param name="height">The height of the render surface.</param>
        /// <param name="errorHandler">The handler which is notified of DirectX errors.</param>
        /// <exception cref="System.InvalidOperationException"></exception>
        internal void Start(int width, int height, EventHandler<DXErrorEventArgs> errorHandler)
        {
            lock (_syncRoot)
            {
                // Start is a no-op once started, so repeated calls do not acquire the engine
                // again.
                if (Started)
                {
                    return;
                }
                DxEngine.Acquire(width, height, errorHandler);
                D3D11Device = DxEngine.Instance.Device;
                // The source must be chosen before SetTargetSize, because the texture descriptions
                // depend on UseD3DImage.
                var invalidateSurface = UpdateSourceBasedOnConfiguration();
                SetTargetSize(width, height);
                TextureCache = new TextureCache();
                Started = true;
            }
        }

        /// <summary>
        /// Stops the renderer.
        /// </summary>
        internal void Stop()
        {
            lock (_syncRoot)
            {
                DxEngine.Release();
                Dispose();
                Started = false;
            }
        }

        /// <summary>
        /// Disposes resources.
        /// </summary>
        internal void DisposeResources()
        {
            lock (_syncRoot)
            {
                // Resources are only released while started, so Dispose before Start or a second
                // Dispose does nothing.
                if (!Started)
                {
                    return;
                }

                Disposer.RemoveAndDispose(ColorTargetView);
                Disposer.RemoveAndDispose(_texRt);
                Disposer.RemoveAndDispose(_texStaging);
                Disposer.RemoveAndDispose(DepthStencilView);

                Disposer.RemoveAndDispose(_texBackbuffer);
                Disposer.RemoveAndDispose(TextureCache);
                Disposer.RemoveAndDispose(_texD3D9);
                Disposer.RemoveAndDispose(_texSurfaceD3D9);

                _texRt = null;
                _texStaging = null;
                // Clearing Started here makes later calls to DisposeResources return early.
                Started = false;
            }
        }

        /// <summary>
        /// Sets the target size.
        /// </summary>
        /// <param name="width">The width in pixels.</param>
        /// <param name="height">The height in pixels.</param>
        internal void SetTargetSize(int width, int height)
        {
            TargetWidth = width;
            TargetHeight = height;

            Disposer.RemoveAndDispose(ColorTargetView);
            Disposer.RemoveAndDispose(_texRt);
            Disposer.RemoveAndDispose(_texStaging);
            Disposer.RemoveAndDispose(_texBackbuffer);
            Disposer.RemoveAndDispose(DepthStencilView);

            _texRt = null;
            _texStaging = null;

            var desc = new global::SharpDX.Direct3D11.Texture2DDescription()
                {
                    BindFlags = BindFlags.ShaderResource | BindFlags.RenderTarget,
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

            if (!UseD3DImage())
            {
                desc.OptionFlags = ResourceOptionFlags.None;
            }

            // Texture2DDescription is a struct, so descV is an independent copy. Changing it into
            // a depth-stencil description leaves desc untouched.
            global::SharpDX.Direct3D11.Texture2DDescription descV = desc;
            descV.Format = Format.D32_Float_S8X24_UInt;
            descV.BindFlags = global::SharpDX.Direct3D11.BindFlags.DepthStencil;

            if (D3D11Device == null)
            {
                throw new InvalidOperationException();
            }

            _texRt = new Texture2D(D3D11Device, desc);
            
            // In WriteableBitmap mode the second texture must be CPU-readable for MapSubresource.
            // In D3DImage mode it must be Shared so a D3D9 texture can open it by handle.
            if (!UseD3DImage())
            {
                desc.Usage = ResourceUsage.Staging;
                desc.CpuAccessFlags = CpuAccessFlags.Read;
                desc.BindFlags = BindFlags.None;
            }
            else
            {
                desc.OptionFlags = ResourceOptionFlags.Shared;
                desc.BindFlags = BindFlags.ShaderResource | BindFlags.RenderTarget;
            }

            _texStaging = new Texture2D(D3D11Device, desc);

            ColorTargetView = new RenderTargetView(D3D11Device, _texRt);
            _texBackbuffer = new Texture2D(D3D11Device, descV);

            DepthStencilView = new DepthStencilView(D3D11Device, _texBackbuffer);
            // Any resize marks the next RenderFrame to run CheckCreateTextures. The D3D9 texture
            // and surface are then rebuilt at the new size from the new shared handle.
            _doInitialClear = true;
        }

        /// <summary>
        /// Recreates or updates the textures which are held by the renderer. Recreates DirectX when in lost device state.
        /// </summary>
        private void CheckCreateTextures()
        {
            lock (_syncRoot)
            {
                // The source mode is checked first so that switching between D3DImage and
                // WriteableBitmap forces the textures to be rebuilt with the matching description.
                if (UpdateSourceBasedOnConfiguration() || _texRt == null)
                {
                    // Textures cannot be created with a zero or negative size. Start or
                    // SetTargetSize must have supplied positive dimensions first.
                    if (TargetWidth <= 0 || TargetHeight <= 0)
                    {
                        throw new InvalidOperationException("Attempted to recreate textures, but TargetWidth or TargetHeight is zero");
                    }

                    SetTargetSize(TargetWidth, TargetHeight);
                    if (_texRt == null)
                    {
                        throw new InvalidOperationException("Failed to recreate ColorTexture");
                    }
                }

                if (UseD3DImage())
                {
                    // The DXGI shared handle of _texStaging lets the D3D9 device open the same
                    // video memory without a copy.
                    using (var resquery = _texStaging.QueryInterface<global::SharpDX.DXGI.Resource>())
                    {
                        var handle = resquery.SharedHandle;
                        Disposer.RemoveAndDispose(_texD3D9);

                        var d3d9Device = DxEngine.Instance.D3D9Device;
                        Disposer.RemoveAndDispose(_texD3D9);

                        // We create the d3dtexture in the same shared handle mode.
                        _texD3D9 = new Texture(
                            DxEngine.Instance.D3D9Device,
                            _texRt.Description.Width, _texRt.Description.Height,
                            1,
                            Usage.RenderTarget, global::SharpDX.Direct3D9.Format.A8R8G8B8, Pool.Default,
                            ref handle);

                        using (var renderTarget = _texD3D9.GetSurfaceLevel(0))
                        {
                            DxEngine.Instance.D3D9Device.SetRenderTarget(0, renderTarget);
                        }

                        Disposer.RemoveAndDispose(_texSurfaceD3D9);

                        _texSurfaceD3D9 = Surface.CreateOffscreenPlain(
                            d3d9Device, _texRt.Description.Width, _texRt.Description.Height,
                            global::SharpDX.Direct3D9.Format.A8R8G8B8, Pool.SystemMemory);
                    }
                }
            }
        }

        /// <summary>
        /// Called when the front buffer availability of the D3DImage changes, e.g. when the D3D9 device is lost.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnIsFrontBufferAvailableChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DxEngine.Instance == null)
            {
                SciChartDebugLogger.Instance.WriteLine("Direct3D11Image::OnIsFrontBufferAvailableChanged() : Direct3D11Renderer.Instance is null. returning..");
                return;
            }

            try
            {
                // A front buffer change, for example after device loss, forces textures and the
                // D3D9 surface to be recreated on the next frame.
                _doInitialClear = true;
                RenderFrame();
            }
            catch (Exception ex)
            {
                var handled = OnErrorOccured(ex);
            }
        }

        /// <summary>
        /// Called when a DirectX error occurs. Prevents the exception propegating.
        /// </summary>
        /// <param name="ex">The exception.</param>
        /// <returns>
        /// <c>True</c> if a handler was notified of the exception; otherwise <c>False</c>.
        /// </returns>
        public bool OnErrorOccured(Exception ex)
        {
            // Copying the event to a local guards against a handler unsubscribing between the null
            // check and the call.
            var handler = ErrorOccurred;
            if (handler != null)
            {
                var args = new DXErrorEventArgs {Exception = ex};
                handler(this, args);
                // Returning true tells callers the exception was passed on; it is not rethrown in
                // either case.
                return true;
            }

            return false;
        }

        private bool IsUsingWritable()
        {
            // Remote desktop sessions cannot show a D3DImage through the shared surface, so pixels
            // are copied into a WriteableBitmap instead. The constructor flag forces that path
            // everywhere.
            return _avoidUsingExperimentalHack || RdpDetectionTimer.IsRemoteDesktop;
        }

        /// <summary>
        /// Determines whether the source image is updating and the surface have to be invalidated
        /// </summary>
        /// <returns><c>True</c> if the image source was changed and the textures have to be updated.</returns>
        private bool UpdateSourceBasedOnConfiguration()
        {
            var doTextureUpdate = false;

            // If writable mode is required but a D3DImage is active, it is detached, its event
            // unhooked and the Image cleared. This makes UseD3DImage false for later calls.
            if (IsUsingWritable())
            {
                // mode supports writable but does not support d3dimage
                if (UseD3DImage())
                {
                    _d3DImage.IsFrontBufferAvailableChanged -= OnIsFrontBufferAvailableChanged;
                    _image.Source = null;
                    _d3DImage = null;
                    doTextureUpdate = true;
                }
            }
            else if (!UseD3DImage())
            {
                _d3DImage = new D3DImage();
                _image.Source = _d3DImage;
                _d3DImage.IsFrontBufferAvailableChanged += OnIsFrontBufferAvailableChanged;
                doTextureUpdate = true;
            }
            return doTextureUpdate;
        }

        private bool UseD3DImage()
        {
            return _d3DImage != null;
        }

        /// <summary>
        /// True if there is a rendertarget and valid dimensions
        /// </summary>
        public bool CanRender()
        {
            // Rendering needs positive dimensions and an existing render target. SetTargetSize
            // creates the target and DisposeResources sets it back to null.
            if ((TargetWidth <= 0) || (TargetHeight <= 0))
            {
                return false;
            }

            if (_texRt == null)
            {
                return false;
            }

            return true;
        }
    }
}
