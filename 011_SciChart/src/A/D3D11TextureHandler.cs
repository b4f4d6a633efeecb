/*
 * Keeps a Direct3D 11 render target (a color texture, a depth-stencil texture and a second texture
 * of the same size) and copies each rendered frame into a WPF Image. Initialize builds the
 * resources through Resize and creates a TextureCache, then sets Started; ReleaseResources and
 * Shutdown tear them down under the same syncRoot lock. Present picks one of three routes: with
 * isDx12, PresentStaging maps a CPU-readable copy into a WriteableBitmap; over remote desktop,
 * PresentSoftware reads a Direct3D 9 surface back into a WriteableBitmap; otherwise a Direct3D 9
 * texture opened from the shared handle of sharedTexture becomes the D3DImage back buffer.
 * Exceptions on every route are caught and passed to LQC.ge.D.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

using SciChart.Core.Extensions;
using SciChart.Drawing.DirectX.Context.D3D11;
using SciChart.Drawing.DirectX.Common;

using SharpDX;
using SharpDX.Direct3D11;
using SharpDX.Direct3D9;
using SharpDX.DXGI;

using Device = SharpDX.Direct3D11.Device;
using Format = SharpDX.DXGI.Format;
using MapFlags = SharpDX.Direct3D11.MapFlags;
using PresentFlags = SharpDX.DXGI.PresentFlags;
using QueryType = SharpDX.Direct3D11.QueryType;
using Resource = SharpDX.DXGI.Resource;
using Surface = SharpDX.Direct3D9.Surface;
using Usage = SharpDX.Direct3D9.Usage;

namespace A
{
    internal class D3D11TextureHandler : IDisposable
    {
        /// <summary>
        /// The element whose Source is replaced on each present, with either the D3DImage or a
        /// WriteableBitmap depending on the route taken.
        /// </summary>
        private readonly Image image;
        /// <summary>
        /// Guards Initialize, Shutdown, ReleaseResources and EnsureSharedTexture. Resize takes no
        /// lock of its own, but both of its callers here already hold it.
        /// </summary>
        private readonly object syncRoot = new object();
        /// <summary>
        /// Created only when isDx12 is false; on the Direct3D 12 route this stays null and the
        /// image gets a WriteableBitmap instead.
        /// </summary>
        private readonly D3DImage d3dImage;
        /// <summary>
        /// Fixed at construction. It selects the staging readback in Present and changes how Resize
        /// describes sharedTexture.
        /// </summary>
        private readonly bool isDx12;
        /// <summary>
        /// The texture that is actually rendered into through ColorTargetView; every present route
        /// copies from it into sharedTexture.
        /// </summary>
        private Texture2D colorTexture;
        private Texture2D depthTexture;
        /// <summary>
        /// On the Direct3D 12 route this is a staging texture the CPU can map. Otherwise it is a
        /// shared render target whose handle is opened by Direct3D 9.
        /// </summary>
        private Texture2D sharedTexture;
        /// <summary>
        /// Stays null on the Direct3D 12 route, so Present and PresentSoftware return early if they
        /// are ever reached there.
        /// </summary>
        private Texture d3d9Texture;
        /// <summary>
        /// A system-memory surface of the render size. PresentSoftware uses it to read pixels back
        /// from the GPU.
        /// </summary>
        private Surface offscreenSurface;
        private RenderTargetView colorTargetView;
        private Device d3d11Device;
        private DepthStencilView depthStencilView;
        private Color4 clearColor;
        private TextureCache textureCache;
        private bool started;
        /// <summary>
        /// Stored by Resize before any texture is created, so EnsureSharedTexture can rebuild at
        /// the same size later and the present routes know how many pixels to copy.
        /// </summary>
        private int targetWidth;
        private int targetHeight;

        internal D3D11TextureHandler(Image image, bool isDx12)
        {
            PAB.D(image, "image");
            this.isDx12 = isDx12;
            // On the Direct3D 9 interop route, the D3DImage is attached as Source at once and the
            // front-buffer event is hooked. The Direct3D 12 route leaves Source alone until
            // PresentStaging assigns a bitmap.
            if (!isDx12)
            {
                this.d3dImage = new D3DImage { };
                image.Source = this.d3dImage;
                this.d3dImage.IsFrontBufferAvailableChanged += this.OnIsFrontBufferAvailableChanged;
            }

            this.image = image;

            // All four channels are zero, so clearing with this color leaves the target fully
            // transparent.
            this.ClearColor = new Color4(0.0f, 0.0f, 0.0f, 0.0f);
        }

        public RenderTargetView ColorTargetView
        {
            get => this.colorTargetView;
            private set => this.colorTargetView = value;
        }

        public Device D3D11Device
        {
            get => this.d3d11Device;
            private set => this.d3d11Device = value;
        }

        public DepthStencilView DepthStencilView
        {
            get => this.depthStencilView;
            private set => this.depthStencilView = value;
        }

        public Color4 ClearColor
        {
            get => this.clearColor;
            private set => this.clearColor = value;
        }

        public TextureCache TextureCache
        {
            get => this.textureCache;
            private set => this.textureCache = value;
        }

        /// <summary>
        /// Set only at the end of a successful Initialize. D3D11TextureBrush.GetShaderResourceView
        /// throws while this is false, because TextureCache and D3D11Device are not ready before
        /// then.
        /// </summary>
        internal bool Started
        {
            get => this.started;
            private set => this.started = value;
        }

        internal int TargetWidth
        {
            get => this.targetWidth;
            private set => this.targetWidth = value;
        }

        internal int TargetHeight
        {
            get => this.targetHeight;
            private set => this.targetHeight = value;
        }

        /// <summary>
        /// Only calls ReleaseResources. Shutdown also calls LQC.lk first.
        /// </summary>
        public void Dispose()
        {
            this.ReleaseResources();
        }

        /// <summary>
        /// The Direct3D 12 check comes first, so on that route the remote-desktop flag is never
        /// consulted.
        /// </summary>
        public void Present()
        {
            if (this.isDx12)
            {
                this.PresentStaging();
                return;
            }

            if (RdpDetectionTimer.IsRemoteDesktop)
            {
                // Present the frame via a WriteableBitmap when running over remote desktop
                this.PresentSoftware();

                return;
            }

            try
            {
                // The rendered color texture is copied into the shared texture before presenting,
                // so the Direct3D 9 texture opened on the same shared handle holds the latest
                // frame.
                LQC.ge.fg.CopyResource(this.colorTexture, this.sharedTexture);

                // Presents a rendered image to the user.
                LQC.ge.fh.Present(0, PresentFlags.None);

                if (Direct3D11RenderSurface.EnableForceWaitForGPU)
                {
                    LQC.ge.T();
                }

                // Without a Direct3D 9 texture there is no surface to give the D3DImage, so the
                // frame stops here.
                if (this.d3d9Texture == null)
                {
                    return;
                }

                Result cooperativeLevel = LQC.ge.ga.TestCooperativeLevel();

                // PresentSoftware locks the same texture object, so the two routes never use its
                // surface at the same time.
                lock (this.d3d9Texture)
                {
                    LQC.ge.ga.BeginScene();

                    using (Surface surfaceLevel = this.d3d9Texture.GetSurfaceLevel(0))
                    {
                        // WPF requires the D3DImage to be locked while its back buffer is set and
                        // marked dirty. The finally block unlocks it even if either call throws.
                        this.d3dImage.Lock();
                        try
                        {
                            this.d3dImage.SetBackBuffer(D3DResourceType.IDirect3DSurface9, surfaceLevel.NativePointer);
                            // The dirty rectangle covers the whole image, so WPF recomposes the
                            // full frame rather than part of it.
                            this.d3dImage.AddDirtyRect(new Int32Rect(0, 0, this.d3dImage.PixelWidth, this.d3dImage.PixelHeight));
                        }
                        finally
                        {
                            this.d3dImage.Unlock();
                        }
                    }

                    LQC.ge.ga.EndScene();
                    // Assigning Source again restores the D3DImage after PresentSoftware has
                    // replaced it with a WriteableBitmap, for example when the remote desktop
                    // session ends.
                    this.image.Source = this.d3dImage;
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so one failing frame does not reach the caller of
                // Present.
                bool flag = LQC.ge.D(ex);
            }
        }

        /// <summary>
        /// Copies the frame to the CPU. GetRenderTargetData moves the Direct3D 9 render-target
        /// surface into the system-memory offscreenSurface, which is locked read-only and copied
        /// row by row into the WriteableBitmap back buffer.
        /// </summary>
        public unsafe void PresentSoftware()
        {
            try
            {
                LQC.ge.fg.CopyResource(this.colorTexture, this.sharedTexture);
                Result result = LQC.ge.fh.Present(0, PresentFlags.None);

                if (Direct3D11RenderSurface.EnableForceWaitForGPU)
                {
                    LQC.ge.T();
                }

                if (this.d3d9Texture == null)
                {
                    return;
                }

                LQC.ge.ga.TestCooperativeLevel();

                // Pull to a WriteableBitmap
                var backImage = this.image.Source as WriteableBitmap;
                // The bitmap is reused while its size matches TargetWidth and TargetHeight. It is
                // replaced when Source still holds the D3DImage or after a resize, for example
                // when an old 640x480 bitmap meets an 800x600 target.
                if (backImage == null || backImage.PixelWidth != this.TargetWidth || backImage.PixelHeight != this.TargetHeight)
                {
                    // Create a new image
                    backImage = BitmapFactory.New(this.TargetWidth, this.TargetHeight);
                }

                // The WriteableBitmap back buffer may only be written between Lock and Unlock; the
                // outer finally unlocks it even when the copy throws.
                backImage.Lock();
                try
                {
                    lock (this.d3d9Texture)
                    {
                        LQC.ge.ga.BeginScene();

                        using (Surface surfaceLevel = this.d3d9Texture.GetSurfaceLevel(0))
                        {
                            LQC.ge.ga.GetRenderTargetData(surfaceLevel, this.offscreenSurface);
                            DataRectangle rectangle = this.offscreenSurface.LockRectangle(LockFlags.ReadOnly);
                            try
                            {
                                IntPtr dataPointer = rectangle.DataPointer;

                                int destOffset = 0;
                                int* destPtr = (int*)backImage.BackBuffer.ToPointer();
                                int* ptrFromUnmanaged = (int*)dataPointer.ToPointer();
                                // Pitch is the byte length of a source row and can exceed Width*4
                                // because of padding. Dividing by 4 gives the row stride in ints:
                                // with a Pitch of 4096 for 1000 pixels, source rows start 1024
                                // ints apart while destination rows start 1000 apart.
                                int num2 = rectangle.Pitch / 4;

                                // Calls ELC.I once per row with the padded source row pointer, the
                                // packed destination position and TargetWidth.
                                for (var index = 0; index < this.TargetHeight; index++)
                                {
                                    ELC.I(ptrFromUnmanaged + (index * num2), destPtr + destOffset, this.TargetWidth);
                                    destOffset += this.TargetWidth;
                                }
                            }
                            finally
                            {
                                // The surface is unlocked in finally, so a failed copy does not
                                // leave it locked for the next frame.
                                this.offscreenSurface.UnlockRectangle();
                            }
                        }

                        LQC.ge.ga.EndScene();

                        // Marks the whole frame dirty, so WPF redraws the full bitmap.
                        backImage.AddDirtyRect(new Int32Rect(0, 0, TargetWidth, TargetHeight));
                    }
                }
                finally
                {
                    backImage.Unlock();
                }

                // This replaces whatever Source held, including the D3DImage, until Present
                // assigns the D3DImage again.
                this.image.Source = backImage;
            }
            catch (Exception exception)
            {
                bool flag = LQC.ge.D(exception);
            }
        }

        /// <summary>
        /// The Direct3D 12 route uses no Direct3D 9. Resize gave sharedTexture staging usage with
        /// CPU read access, so it can be mapped directly. Here Present on LQC.ge.fh runs before the
        /// copy, while the other two routes copy first.
        /// </summary>
        public unsafe void PresentStaging()
        {
            try
            {
                Result result = LQC.ge.fh.Present(0, PresentFlags.None); // Presents a rendered image to the user.
                if (Direct3D11RenderSurface.EnableForceWaitForGPU)
                {
                    LQC.ge.T();
                }

                // The image may or may not be a Writeable Bitmap, try and Pull as a Writeable Bitmap. 
                var backImage = this.image.Source as WriteableBitmap;

                // Reinitialize the WriteableBitmap If it's not valid
                if (backImage == null || (backImage.PixelWidth != this.TargetWidth || backImage.PixelHeight != this.TargetHeight))
                {
                    backImage = BitmapFactory.New(this.TargetWidth, this.TargetHeight);
                }

                backImage.Lock();
                try
                {
                    DataStream dataStream = null;
                    LQC.ge.fg.CopyResource(this.colorTexture, this.sharedTexture);

                    // Mapping for reading works only because Resize set ResourceUsage.Staging and
                    // CpuAccessFlags.Read on this texture when isDx12 is true.
                    DataBox dataBox = LQC.ge.fg.MapSubresource(this.sharedTexture, 0, MapMode.Read, MapFlags.None, out dataStream);
                    try
                    {
                        int num = 0;
                        int* destPtr = (int*)backImage.BackBuffer.ToPointer();
                        int* ptrFromUnmanaged = (int*)dataBox.DataPointer.ToPointer();

                        // RowPitch gives the padded source stride in bytes, and is divided by 4
                        // just as Pitch is in PresentSoftware.
                        int num2 = dataBox.RowPitch / 4;
                        for (int index = 0; index < this.TargetHeight; index++)
                        {
                            ELC.I(ptrFromUnmanaged + (index * num2), destPtr + num, this.TargetWidth);
                            num += this.TargetWidth;
                        }
                    }
                    finally
                    {
                        // Unmapped in finally, so the texture is not left mapped when the row copy
                        // throws.
                        LQC.ge.fg.UnmapSubresource(this.sharedTexture, 0);
                    }

                    backImage.AddDirtyRect(new Int32Rect(0, 0, TargetWidth, TargetHeight));
                }
                finally
                {
                    backImage.Unlock();
                }

                this.image.Source = backImage;
            }
            catch (Exception exception)
            {
                bool flag = LQC.ge.D(exception);
            }
        }

        /// <summary>
        /// A call while Started is true returns without doing anything, even with a different size;
        /// a new size has to go through Resize. otherErrorHandler is not used by this method.
        /// </summary>
        internal void Initialize(int width, int height, EventHandler<DXErrorEventArgs> errorHandler, EventHandler<DXErrorEventArgs> otherErrorHandler)
        {
            lock (this.syncRoot)
            {
                if (this.Started)
                {
                    return;
                }

                LQC.D(width, height, errorHandler);

                // The device has to be assigned before Resize, which throws
                // InvalidOperationException when D3D11Device is null.
                this.D3D11Device = LQC.ge.ff;

                this.Resize(width, height);

                this.TextureCache = new TextureCache();

                // Started is set last, so if any earlier step throws it stays false and a later
                // Initialize runs the whole setup again.
                this.Started = true;
            }
        }

        internal void Shutdown()
        {
            lock (this.syncRoot)
            {
                // Dispose goes through ReleaseResources, which takes syncRoot again. This works
                // because a Monitor lock can be re-entered by the thread that already holds it.
                LQC.lk();
                this.Dispose();
                this.Started = false;
            }
        }

        internal void ReleaseResources()
        {
            lock (this.syncRoot)
            {
                // If the handler was never started, or was already released, a second call does
                // nothing.
                if (!this.Started)
                {
                    return;
                }

                // The views are disposed before the textures they were created on.
                this.ColorTargetView.RemoveAndDispose();
                this.colorTexture.RemoveAndDispose();
                this.sharedTexture.RemoveAndDispose();
                this.DepthStencilView.RemoveAndDispose();
                this.depthTexture.RemoveAndDispose();

                // Disposing the cache disposes every texture it holds, including ones that brushes
                // got from it. Initialize creates a fresh cache.
                this.TextureCache.RemoveAndDispose();

                this.d3d9Texture.RemoveAndDispose();
                this.offscreenSurface.RemoveAndDispose();
                // Because colorTexture becomes null, the next EnsureSharedTexture, for example one
                // run from the front-buffer event, rebuilds everything through Resize at the
                // stored size.
                this.colorTexture = null;
                this.sharedTexture = null;
                this.Started = false;
            }
        }

        /// <summary>
        /// Size for the output window has been changed, so this is where we're handling it. 
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        internal void Resize(int width, int height)
        {
            // The size is stored before anything else, so EnsureSharedTexture can rebuild with it
            // even if creation below fails.
            this.TargetWidth = width;
            this.TargetHeight = height;

            // Resize is the only place these resources are created, so the old set is disposed
            // first to avoid keeping two sets of GPU textures.
            this.ColorTargetView.RemoveAndDispose();
            this.colorTexture.RemoveAndDispose();
            this.sharedTexture.RemoveAndDispose();
            this.depthTexture.RemoveAndDispose();
            this.DepthStencilView.RemoveAndDispose();
            var queryDescription = new QueryDescription
            {
                Flags = QueryFlags.None,
                Type = QueryType.Event
            };

            this.colorTexture = null;
            this.sharedTexture = null;

            Texture2DDescription description;
            // A single-mip, single-sample BGRA texture that can be both a render target and a
            // shader resource. The same description is adjusted below for the depth and shared
            // textures.
            description = new Texture2DDescription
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

            if (this.isDx12)
            {
                description.OptionFlags = ResourceOptionFlags.None;
            }

            // Texture2DDescription is a struct, so dds is a separate copy and changing its format
            // and bind flags does not change description. The depth-stencil texture keeps the same
            // size, with a 32-bit float depth and an 8-bit stencil.
            Texture2DDescription dds = description;
            dds.Format = Format.D32_Float_S8X24_UInt;
            dds.BindFlags = BindFlags.DepthStencil;

            if (this.D3D11Device == null)
            {
                throw new InvalidOperationException();
            }

            this.colorTexture = new Texture2D(this.D3D11Device, description);

            // The description is now changed for sharedTexture. A staging texture cannot have bind
            // flags, so BindFlags is cleared on the Direct3D 12 route; otherwise the Shared option
            // creates the handle that EnsureSharedTexture opens in Direct3D 9.
            if (this.isDx12)
            {
                description.Usage = ResourceUsage.Staging;
                description.CpuAccessFlags = CpuAccessFlags.Read;
                description.BindFlags = BindFlags.None;
            }
            else
            {
                description.OptionFlags = ResourceOptionFlags.Shared;
                description.BindFlags = BindFlags.RenderTarget | BindFlags.ShaderResource;
            }

            this.sharedTexture = new Texture2D(this.D3D11Device, description);
            this.ColorTargetView = new RenderTargetView(this.D3D11Device, this.colorTexture);
            this.depthTexture = new Texture2D(this.D3D11Device, dds);
            this.DepthStencilView = new DepthStencilView(this.D3D11Device, this.depthTexture);
            // Because colorTexture is not null at this point, EnsureSharedTexture does not call
            // Resize again; on the interop route it reopens the Direct3D 9 texture on the new
            // shared handle.
            this.EnsureSharedTexture();
        }

        private void EnsureSharedTexture()
        {
            lock (this.syncRoot)
            {
                // A null colorTexture means ReleaseResources has run. The textures are rebuilt at
                // the last stored size, and a zero or negative size is refused first.
                if (this.colorTexture == null)
                {
                    if (this.TargetWidth <= 0 || this.TargetHeight <= 0)
                    {
                        throw new InvalidOperationException("Attempted to recreate textures, but TargetWidth or TargetHeight is zero");
                    }

                    this.Resize(this.TargetWidth, this.TargetHeight);
                    if (this.colorTexture == null)
                    {
                        throw new InvalidOperationException("Failed to recreate ColorTexture");
                    }
                }

                if (this.isDx12)
                {
                    return;
                }

                // The DXGI Resource interface exposes the SharedHandle of sharedTexture, which
                // Direct3D 9 needs to open the same memory.
                using (Resource resource = ((ComObject)this.sharedTexture).QueryInterface<Resource>())
                {
                    this.d3d9Texture.RemoveAndDispose();
                    IntPtr sharedHandle = resource.SharedHandle;

                    var device = LQC.ge.ga;

                    this.d3d9Texture.RemoveAndDispose();
                    // A8R8G8B8 in Direct3D 9 has the same byte layout as B8G8R8A8 in DXGI. Passing
                    // sharedHandle by ref opens the existing shared texture instead of allocating
                    // a new one.
                    this.d3d9Texture = new Texture(LQC.ge.ga, this.colorTexture.Description.Width, this.colorTexture.Description.Height,
                                            1, Usage.RenderTarget, SharpDX.Direct3D9.Format.A8R8G8B8, Pool.Default, ref sharedHandle);

                    using (Surface renderSurface = this.d3d9Texture.GetSurfaceLevel(0))
                    {
                        LQC.ge.ga.SetRenderTarget(0, renderSurface);
                    }

                    // Create the system memory surface used to read back the render target
                    this.offscreenSurface.RemoveAndDispose();
                    // Recreated with every new Direct3D 9 texture, so its size always matches the
                    // render target that GetRenderTargetData copies from in PresentSoftware.
                    this.offscreenSurface = Surface.CreateOffscreenPlain(device, this.colorTexture.Description.Width, this.colorTexture.Description.Height,
                                                              SharpDX.Direct3D9.Format.A8R8G8B8, Pool.SystemMemory);
                }
            }
        }

        /// <summary>
        /// D3DImage raises this when its front buffer is lost or comes back. The handler rebuilds
        /// the shared texture if it is missing and presents again, so the image does not stay
        /// blank.
        /// </summary>
        private void OnIsFrontBufferAvailableChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                this.EnsureSharedTexture();
                this.Present();
            }
            catch (Exception exception)
            {
                bool flag = LQC.ge.D(exception);
            }
        }
    }
}
