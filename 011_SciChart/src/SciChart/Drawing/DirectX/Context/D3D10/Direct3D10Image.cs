using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using SciChart.Core.Utility;
using SharpDX;
using SharpDX.Direct3D10;
using SharpDX.Direct3D9;
using SharpDX.DXGI;
using Color = SharpDX.Color;
using Rectangle = System.Windows.Int32Rect;
using Device1 = SharpDX.Direct3D10.Device1;
using PresentFlags = SharpDX.DXGI.PresentFlags;
using QueryType = SharpDX.Direct3D10.QueryType;
using Resource = SharpDX.DXGI.Resource;
using Surface = SharpDX.Direct3D9.Surface;
using Texture = SharpDX.Direct3D9.Texture;
using Usage = SharpDX.Direct3D9.Usage;

namespace SciChart.Drawing.DirectX.Context.D3D10
{
    /// <summary>
    /// Provides the interop code that connects WPF to Direct3D 10. This class is responsible for containing
    /// D3D10 resources, creating the backbuffer and presenting to the front D3D10 –> D3D9 surface.
    /// </summary>
    internal class Direct3D10Image : IDisposable
    {
        private readonly Image _image;

        private Texture2D _colorTexture;
        private Texture2D _depthTexture;

        private readonly D3DImage _d3dImage;
        private Texture _dx9Texture;
        private Surface _dx9BackBufferCopySurface;

        private readonly object _syncRoot = new object();

        /// <summary>
        /// Occurs when rendering fails
        /// </summary>
        internal event EventHandler<DXErrorEventArgs> RenderingFailed;

        /// <summary>
        /// Initializes a new instance of the <see cref="Direct3D10Image"/> class.
        /// </summary>
        /// <param name="image">
        /// The image on your control that should render Direct3D images.
        /// </param>
        internal Direct3D10Image(Image image)
		{			
			Guard.NotNull(image, "image");

			// WPF shows a D3DImage whose back buffer is a DX9 surface. D3D10 output reaches it
			// through a shared texture.
			_d3dImage = new D3DImage();

            _image = image;
			_image.Source = _d3dImage;	            
            // When the front buffer is lost or comes back, this handler re-aliases the shared
            // texture and presents again.
            _d3dImage.IsFrontBufferAvailableChanged += OnIsFrontBufferAvailableChanged;						
			ClearColor = new Color4(0f, 0f, 0f, 0f);
		}
       
		/// <summary>
		/// Gets the render target view for the backbuffer of the D3D10 device.
		/// </summary>
		public RenderTargetView ColorTargetView { get; private set; }
		
		/// <summary>
		/// Gets the Direct3D device used by this surface.
		/// </summary>
		public Device1 D3D10Device { get; private set; }

		/// <summary>
		/// Gets the depth stencil view for the Direct3D device.
		/// </summary>
		public DepthStencilView DepthStencilView { get; private set; }

		/// <summary>
		/// Gets the background color for the render target.
		/// </summary>
		public Color4 ClearColor { get; private set; }

        /// <summary>
        /// Gets the Texture Cache for the current D3D10 context
        /// </summary>
        public SciChart.Drawing.DirectX.Rendering.TextureCache TextureCache { get; private set; }

        /// <summary>
        /// Returns True if Start was called, false otherwise
        /// </summary>
        internal bool Started { get; private set; }

        /// <summary>
        /// Gets the active texture target WIDTH
        /// </summary>
        internal int TargetWidth { get; private set; }

        /// <summary>
        /// Gets the active texture target HEIGHT
        /// </summary>
        internal int TargetHeight { get; private set; }

        /// <summary>
        /// Disposes of the underlying D3DImage and its backbuffer. This surface can no longer be used once
        /// Dispose is called.
        /// </summary>
        public void Dispose()
        {
            if (_d3dImage != null)
            {
                // Unsubscribing is marshalled to the image's dispatcher, because D3DImage events
                // belong to its UI thread.
                _d3dImage.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        _d3dImage.IsFrontBufferAvailableChanged -= OnIsFrontBufferAvailableChanged;
                    }));
            }

            DisposeD3DResources();
        }

		/// <summary>
		/// Informs WPF that the provided D3D9 surface is the new back-buffer for the image.
		/// </summary>
        public void FillSource()
        {
            // Over remote desktop the shared surface path isn't used. The pixels are copied
            // through the CPU into a WriteableBitmap instead.
            if (RdpDetectionTimer.IsRemoteDesktop || Direct3D10RenderSurface.UseAlternativeFillSource)
            {                                
                FillSourceRDP();
                return;
            }
            try
            {
                // Present flushes the D3D10 work so the shared texture holds the finished frame
                // before DX9 reads it.
                Direct3D10Renderer.Instance._swapChain.Present(0, PresentFlags.None);

                if (Direct3D10RenderSurface.EnableForceWaitForGPU)
                {
                    Direct3D10Renderer.Instance.WaitForGPU();
                }

                // Nothing has been aliased yet, so there is no surface to hand to WPF.
                if (_dx9Texture == null)
                {
                    return;
                }

                // Switching TestCooperativeLevel to here, per http://www.gamedev.net/topic/386548-dx9-device-lost-help-me-plz/
                Direct3D10Renderer.Instance._dx9Device.TestCooperativeLevel();

                // Lock to prevent FillSource sometimes hanging when the DX renderer is
                // trying to use _dx9Texture
                lock (_dx9Texture)
                {
                    // The BeginScene/EndScene pair wraps the DX9 work for this frame.
                    Direct3D10Renderer.Instance._dx9Device.BeginScene();
                    
                    using (var dx9Texture = _dx9Texture.GetSurfaceLevel(0))
                    {
                        // SetBackBuffer and AddDirtyRect must be called between Lock and Unlock.
                        // The whole image is marked dirty.
                        _d3dImage.Lock();
                        try
                        {
                            _d3dImage.SetBackBuffer(D3DResourceType.IDirect3DSurface9, dx9Texture.NativePointer);                        
                            _d3dImage.AddDirtyRect(new Rectangle(0, 0, _d3dImage.PixelWidth, _d3dImage.PixelHeight));
                        }
                        finally
                        {
                            _d3dImage.Unlock();
                        }
                    }

                    Direct3D10Renderer.Instance._dx9Device.EndScene();

                    // Hack to force the image to update: http://connect.microsoft.com/VisualStudio/feedback/ViewFeedback.aspx?FeedbackID=346043
                    _image.Source = _d3dImage;
                }
            }
            catch (Exception ex)
            {
                HandleRenderFailedCallback(ex);
            }
        }

		/// <summary>
		/// Copies the D3D9 surface into a WriteableBitmap which becomes the source of the image.
		/// </summary>
        public unsafe void FillSourceRDP()
        {
            try
            {
                // The steps match FillSource up to the point where the frame is handed over.
                Direct3D10Renderer.Instance._swapChain.Present(0, PresentFlags.None);

                if (Direct3D10RenderSurface.EnableForceWaitForGPU)
                {
                    Direct3D10Renderer.Instance.WaitForGPU();
                }

                if (_dx9Texture == null)
                {
                    return;
                }

                // Switching TestCooperativeLevel to here, per http://www.gamedev.net/topic/386548-dx9-device-lost-help-me-plz/
                Direct3D10Renderer.Instance._dx9Device.TestCooperativeLevel();

                // Lock to prevent FillSource sometimes hanging when the DX renderer is
                // trying to use _dx9Texture
                lock (_dx9Texture)
                {
                    Direct3D10Renderer.Instance._dx9Device.BeginScene();

                    var imageSource = (_image.Source) as System.Windows.Media.Imaging.WriteableBitmap;
                    // The bitmap is reused when its size still matches the target. Otherwise a new
                    // one of TargetWidth by TargetHeight is made.
                    if (imageSource == null || imageSource.PixelWidth != this.TargetWidth || imageSource.PixelHeight != this.TargetHeight)                    
                        imageSource = System.Windows.Media.Imaging.BitmapFactory.New(this.TargetWidth, this.TargetHeight);

                    imageSource.Lock();
                    try
                    {
                        using (var dx9Texture = _dx9Texture.GetSurfaceLevel(0))
                        {
                            // Copies the GPU render target into the system-memory surface, because
                            // only that surface can be locked for CPU reads.
                            Direct3D10Renderer.Instance._dx9Device.GetRenderTargetData(dx9Texture, _dx9BackBufferCopySurface);
                            var dataRect = _dx9BackBufferCopySurface.LockRectangle(LockFlags.ReadOnly);
                            try
                            {
                                IntPtr data = dataRect.DataPointer;
                        
                                int numPixelHelper = 0;
                                int* pImageSourcePixels = (int*)imageSource.BackBuffer.ToPointer();
                                int* pDataRectPixels = (int*)data.ToPointer();

                                // The pitch is in bytes and can be wider than a row. Dividing by 4 gives
                                // the stride in 32-bit pixels. For example, a pitch of 1024 gives 256.
                                int pitch32 = dataRect.Pitch / 4;
                        
                                // Copies row by row. The source advances by pitch32 and the bitmap by
                                // TargetWidth, because the bitmap rows are tightly packed.
                                for (int j = 0; j < this.TargetHeight; j++)                            
                                {
                                    System.Windows.Media.Imaging.NativeMethods.CopyUnmanagedMemory(
                                        pDataRectPixels + j * pitch32,
                                        pImageSourcePixels + numPixelHelper,
                                        this.TargetWidth);

                                    numPixelHelper += this.TargetWidth;
                                }                        
                            }
                            finally
                            {
                                _dx9BackBufferCopySurface.UnlockRectangle();
                            }
                        }

                        Direct3D10Renderer.Instance._dx9Device.EndScene();

                        // The dirty rect has to be added before Unlock so WPF picks up the changed
                        // pixels.
                        imageSource.AddDirtyRect(new Rectangle(0, 0, TargetWidth, TargetHeight));
                    }
                    finally
                    {
                        imageSource.Unlock();
                    }

                    // Hack to force the image to update: http://connect.microsoft.com/VisualStudio/feedback/ViewFeedback.aspx?FeedbackID=346043
                    _image.Source = imageSource;
                }
            }
            catch (Exception ex)
            {
                HandleRenderFailedCallback(ex);
            }
        }

        /// <summary>
        /// Starts Direct3D context if not already started for the specified width and height
        /// </summary>
        internal void StartD3DIfNotStarted(int width, int height, EventHandler<DXErrorEventArgs> initializationFailedHandler)
        {
            // Start is idempotent under the lock. The shared renderer is started first, because
            // the device taken from it is needed to create the targets.
            lock (_syncRoot)
            {
                if (Started)
                {
                    return;
                }

                Direct3D10Renderer.StartD3D(width, height, initializationFailedHandler);

                // Get device handles
                D3D10Device = Direct3D10Renderer.Instance._d3d10Device;
              
                // Create/bind render targets
                CreateAndBindTargets(width, height);

                TextureCache = new Rendering.TextureCache();                
                Started = true;
            }
        }

        /// <summary>
        /// Ends the Direct3D context, once we're finished rendering
        /// </summary>
        internal void EndD3D()
        {
            lock (_syncRoot)
            {
                // Stops the shared renderer and then disposes this image's resources. Started is
                // cleared in both places.
                Direct3D10Renderer.EndD3D();
                Dispose();
                Started = false;
            }
        }

        /// <summary>
        /// Disposes the D3DImage resources (textures, surfaces etc)
        /// </summary>
        internal void DisposeD3DResources()
        {
            lock (_syncRoot)
            {
                // When not started, the resources were never created or have already been
                // released, so there is nothing to dispose.
                if (!Started)
                {
                    return;
                }

                Common.Disposer.RemoveAndDispose(this.ColorTargetView);
				Common.Disposer.RemoveAndDispose(this._colorTexture);
				Common.Disposer.RemoveAndDispose(this.DepthStencilView);
				Common.Disposer.RemoveAndDispose(this._depthTexture);
                Common.Disposer.RemoveAndDispose(this.TextureCache);
				Common.Disposer.RemoveAndDispose(this._dx9Texture);
                Common.Disposer.RemoveAndDispose(this._dx9BackBufferCopySurface);

                _colorTexture = null;
                Started = false;
            }
        }

        /// <summary>
        /// Creates the render targets, Texture2d for backbuffer etc, and sets up rendering state
        /// </summary>
        internal void CreateAndBindTargets(int width, int height)
        {
            // The size is stored before creation so AliasDx10Texture can rebuild the targets at
            // the same size later.
            TargetWidth = width;
            TargetHeight = height;

            Common.Disposer.RemoveAndDispose(this.ColorTargetView);
			Common.Disposer.RemoveAndDispose(this._colorTexture);
			Common.Disposer.RemoveAndDispose(this._depthTexture);
			Common.Disposer.RemoveAndDispose(this.DepthStencilView);
            
            QueryDescription queryDescription = new QueryDescription();
            queryDescription.Flags = QueryFlags.None;
            queryDescription.Type = QueryType.Event;

            _colorTexture = null;

            // A shared BGRA texture lets DX9 open the same memory through its handle as A8R8G8B8.
            Texture2DDescription description = new Texture2DDescription
                                               {
                                                   BindFlags = BindFlags.RenderTarget | BindFlags.ShaderResource,
                                                   Format = SharpDX.DXGI.Format.B8G8R8A8_UNorm,
                                                   Width = width,
                                                   Height = height,
                                                   MipLevels = 1,
                                                   SampleDescription = new SampleDescription(1, 0),
                                                   Usage = ResourceUsage.Default,
                                                   OptionFlags = ResourceOptionFlags.Shared,
                                                   CpuAccessFlags = CpuAccessFlags.None,
                                                   ArraySize = 1
                                               };

            // Copies the colour description, including the Shared flag, and changes only the
            // format and the bind flags.
            Texture2DDescription depthDesc = description;
            depthDesc.Format = SharpDX.DXGI.Format.D32_Float_S8X24_UInt;
            depthDesc.BindFlags = BindFlags.DepthStencil;

            // Assigns to device
            if (D3D10Device == null)
            {
                throw new InvalidOperationException();
            }
            // AliasDx10Texture needs _colorTexture, so it runs last.
            _colorTexture = new Texture2D(D3D10Device, description);
            ColorTargetView = new RenderTargetView(D3D10Device, _colorTexture);

            _depthTexture = new Texture2D(D3D10Device, depthDesc);
            DepthStencilView = new DepthStencilView(D3D10Device, _depthTexture);

            AliasDx10Texture();
        }

        /// <summary>
        /// Creates a DirectX9 texture which shares handle data with the DX10 colorTexture. This is the way we get
        /// around the limitation where WPF can't set the front buffer of a D3DImage to a D3D10 resource
        /// </summary>
        private void AliasDx10Texture()
        {
            lock (_syncRoot)
            {
                // If the colour texture was released, it is recreated from the stored size, which
                // must be positive.
                if (_colorTexture == null)
                {
                    if (TargetWidth <= 0 || TargetHeight <= 0)
                    {
                        throw new InvalidOperationException("Attempted to recreate textures, but TargetWidth or TargetHeight is zero");
                    }

                    CreateAndBindTargets(TargetWidth, TargetHeight);

                    if (_colorTexture == null)
                    {
                        throw new InvalidOperationException("Failed to recreate ColorTexture");
                    }
                }

                using (var resource = _colorTexture.QueryInterface<Resource>())
                {
                    Common.Disposer.RemoveAndDispose(_dx9Texture);
                    // The shared handle of the D3D10 texture is what makes the DX9 texture alias
                    // the same pixels instead of allocating new ones.
                    var handle = resource.SharedHandle;
                    var myDevice = Direct3D10Renderer.Instance._dx9Device;

                    Common.Disposer.RemoveAndDispose(_dx9Texture);

                    _dx9Texture = new Texture(Direct3D10Renderer.Instance._dx9Device, _colorTexture.Description.Width, _colorTexture.Description.Height, 1, Usage.RenderTarget, SharpDX.Direct3D9.Format.A8R8G8B8, Pool.Default, ref handle);
                    // Makes the aliased texture the DX9 render target, so the DX9 scene calls work
                    // on the shared surface.
                    using (var renderTargetSurface = _dx9Texture.GetSurfaceLevel(0))
                    {
                        Direct3D10Renderer.Instance._dx9Device.SetRenderTarget(0, renderTargetSurface);
                    }

                    Common.Disposer.RemoveAndDispose(_dx9BackBufferCopySurface);
                    // A system-memory copy at the same size as the target, used as the destination
                    // for the CPU path's GetRenderTargetData.
                    _dx9BackBufferCopySurface = Surface.CreateOffscreenPlain(myDevice, _colorTexture.Description.Width, _colorTexture.Description.Height, SharpDX.Direct3D9.Format.A8R8G8B8, Pool.SystemMemory);                    
                    
                }
            }
        }
        
        private void OnIsFrontBufferAvailableChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Events that arrive before Start, or after the resources are disposed, are ignored.
            if (!Started)
            {
                return;
            }

            try
            {
                AliasDx10Texture();
                FillSource();
            }
            catch (Exception ex)
            {
                HandleRenderFailedCallback(ex);
            }
        }

        /// <summary>
        /// Returns whether any subscriber received the error. With no subscribers, the exception is
        /// simply dropped.
        /// </summary>
        public bool HandleRenderFailedCallback(Exception ex)
        {
            var handler = RenderingFailed;
            if (handler != null)
            {
                var args = new DXErrorEventArgs {Exception = ex};
                handler(this, args);

                return true;
            }

            return false;
        }
    }
}
