using System;
using System.Threading.Tasks;
using System.Windows;
using Quasalia.Licensing.Core;

namespace SciChart.Drawing.DirectX.Context.D3D10
{
    using System.Threading;

    using Rendering;

    using SciChart.Drawing.Common;
    using SciChart.Drawing.DirectX.Rendering.Decoupled;
    using SciChart.Drawing.Licensing;
    using SharpDX.Direct3D10;
    using SharpDX.DXGI;

    /// <summary>
    /// A <see cref="RenderSurfaceBase"/> Implementation using an <see cref="ImageSource"/> as a canvas. The Image is updated 
    /// from a local render target
    /// <para/>
    /// Uses SharpDX
    /// </summary>
    [QuasaliaLicenseProvider(typeof(RenderSurfaceLicenseProvider))]
    public class Direct3D10RenderSurface : RenderSurfaceBase, IDirectXRenderSurface
    {
        #region Fields

        /// <summary>
        /// The unmanaged D3D10 Renderer
        /// </summary>
        private IUnManagedRenderer _unmanagedRenderer;

        /// <summary>
        /// The current Frame ID
        /// </summary>
        private long _frameId;

        /// <summary>
        /// A handler to call when initialization Failes
        /// </summary>
        private EventHandler<DXErrorEventArgs> _onInitializationFailed;

        /// <summary>
        /// Static instance counter
        /// </summary>
        private static int _staticInstanceCounter;

        /// <summary>
        /// Public static property. When true, uses an alternative source for the BackBuffer.
        /// <para/>This is to workaround Intel HD Graphics chips sometimes writing to Main memory. When set to False, there is an
        /// Exception in DXGI. SharpDX already has a fix, but some OEMs only use this Intel chip in
        /// their workstations.
        /// </summary>
        private static bool _useAlternativeFillSource;

        /// <summary>
        /// Public static property. When true, explicitly calls an Extension method on Device1 which waits for the GPU to finish
        /// rendering, rather than Direct3D's pipelining the frame and continuing with CPU activity.
        /// </summary>
        private static bool _enableForceWaitForGPU = false;

        /// <summary>
        /// A static instance of the IsValidFunc
        /// </summary>
        private static Func<bool> _testCreateFunc;

        #endregion

        #region Events

        /// <summary>
        /// Raised when the RenderSurface fails to Initialize
        /// </summary>
        public event EventHandler<DXErrorEventArgs> InitializationFailed
        {
            // Handlers live on this surface and the current list is handed to the renderer in
            // Init; because delegates are immutable, handlers added after that call are not in the
            // instance it received.
            add { this._onInitializationFailed = (EventHandler<DXErrorEventArgs>) Delegate.Combine(this._onInitializationFailed, value); }
            remove { this._onInitializationFailed = (EventHandler<DXErrorEventArgs>) Delegate.Remove(this._onInitializationFailed, value); }
        }

        /// <summary>
        /// Raised when rendering the scene failed
        /// </summary>
        public event EventHandler<DXErrorEventArgs> RenderingFailed
        {
            // Forwards straight to the renderer, so this only works while the renderer exists;
            // DisposeUnmanagedResources sets it to null.
            add { this._unmanagedRenderer.RenderingFailed += value; }
            remove { this._unmanagedRenderer.RenderingFailed -= value; }
        }

        #endregion

        #region Ctor

        /// <summary>
        /// Instantiates a new instance of <see cref="Direct3D10RenderSurface"/>
        /// </summary>
        public Direct3D10RenderSurface()
        {
            // Counts live instances; DisposeUnmanagedResources decrements it to decide when shared
            // resources can go.
            var id = Interlocked.Increment(ref _staticInstanceCounter);

            this._unmanagedRenderer = new UnManagedRenderer(this.Image);
        }

        #endregion

        #region Static Properties

        /// <summary>
        /// Public static property. When true, uses an alternative source for the BackBuffer. 
        /// <para/>This is to workaround Intel HD Graphics chips sometimes writing to Main memory. When set to False, there is an 
        /// Exception in DXGI. SharpDX already has a fix, but some OEMs only use this Intel chip in 
        /// their workstations. 
        /// </summary>
        public static bool UseAlternativeFillSource
        {
            get { return _useAlternativeFillSource; }
            set
            {
                _useAlternativeFillSource = value;
            }
        }

        /// <summary>
        /// Public static property. When true, explicitly calls an Extension method on Device1 which waits for the GPU to finish
        /// rendering, rather than Direct3D's pipelining the frame and continuing with CPU activity.
        /// </summary>
        public static bool EnableForceWaitForGPU
        {
            get
            {
                return _enableForceWaitForGPU;
            }
            set { _enableForceWaitForGPU = value; }
        }

        /// <summary>
        /// Gets a value, indicating whether Direct3D10 is supported on this platform
        /// </summary>
        public static bool SupportsDirectX10
        {
            get
            {
                return Direct3D10CompatibilityHelper.SupportsDirectX10;
            }
        }

        #endregion

        #region IDirectXRenderSurface implementation

        /// <summary>
        /// Gets an instance of an <see cref="UnManagedRenderer"/> which can be operated on an unmanaged thread
        /// outside the UI Thread
        /// </summary>
        IDirectXRenderContext IDirectXRenderSurface.GetRenderContext()
        {
            var unmanagedRenderer = this._unmanagedRenderer;
            // Post-increment: the first context gets frame 0, the next frame 1, and so on.
            var frameId = this._frameId++;

            var renderContext = new Direct3DRenderContext10(unmanagedRenderer, frameId, this.FontCache);
            return renderContext;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Gets an instance of an <see cref="RenderContext2D"/> which can be operated on an unmanaged thread
        /// outside the UI Thread
        /// </summary>
        /// <returns></returns>
        public override IRenderContext2D GetRenderContext()
        {
            // An unlicensed surface still gets a usable context, it just draws black.
            if (!this.IsLicenseValid)
            {
                // Paint black in this case. Helpful to see when things are broken in designer
                return new BlackRenderContext2D();
            }
            return ((IDirectXRenderSurface)this).GetRenderContext();
        }

        /// <summary>
        /// Gets a value, indicating whether Direct3D10 is supported on this platform
        /// </summary>
        public static Task<bool> InitEngineAsync()
        {
            // The delegate is created once and reused; each call still starts a new task running
            // TestCreate on the thread pool.
            if (_testCreateFunc == null)
            {
                _testCreateFunc = TestCreate;
            }
            return Task.Factory.StartNew(_testCreateFunc);
        }

        /// <summary>
        /// Recreate the underlying RenderSurface.
        /// </summary>
        public override void RecreateSurface()
        {
            try
            {
                // Throws PlatformNotSupportedException on unsupported machines; the catch below
                // turns it into InitializationFailed when anyone subscribed.
                AssertSupportsDirectX();
                if (this._unmanagedRenderer == null)
                {
                    return;
                }
                // Clamped to at least 2 pixels, so a surface not yet laid out (0 x 0) is built as
                // 2 x 2, and a width of 1.7 truncates to 1 then becomes 2.
                var width = Math.Max((int)this.ActualWidth, 2);
                var height = Math.Max((int)this.ActualHeight, 2);
                // The first call initializes the renderer; later calls only resize it and then
                // announce the new size.
                if (!_unmanagedRenderer.Started)
                {
                    this._unmanagedRenderer.Init(width, height, _onInitializationFailed);
                }
                else
                {
                    this._unmanagedRenderer.Resize(width, height);
                    PublishResizedMessage(width, height);
                }
            }
            catch (Exception exception)
            {
                // With a subscriber the error is reported rather than thrown, which lets
                // DirectXHelper swap in the fallback surface.
                if (_onInitializationFailed != null)
                {
                    this._onInitializationFailed(this, new DXErrorEventArgs { Exception = exception });
                }
                else
                {
                    // Rethrows with the original stack trace when nobody listens.
                    throw;
                }
            }
        }

        /// <summary>
        /// Asserts the Api Supports DirectX, throwing a  <see cref="System.PlatformNotSupportedException"/> if it does not
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable"),
        System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "As")]
        public static void AssertSupportsDirectX()
        {
            if (!SupportsDirectX10)
            {
                throw new PlatformNotSupportedException(string.Format("The SciChart Direct3D10RenderSurface is not supported this PC. Reasons:\r\n - IsSupportedOperatingSystem: {0}\r\n - HasDirectXRUntimeInstalled: {1}\r\n - HasDirectX10CompatibleGPU: {2}\r\nFor more information about DirectX Compatibility in SciChart, please see www.charting-vendor.example/wpf-directx-compatibility",
                    Direct3D10CompatibilityHelper.IsSupportedOperatingSystem,
                    Direct3D10CompatibilityHelper.HasDirectX10RuntimeInstalled,
                    Direct3D10CompatibilityHelper.HasDirectX10CapableGpu));
            }
        }

        /// <summary>
        /// Called when the <see cref="RenderSurfaceBase"/> is loaded, recreates the Surface
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event Args</param>
        protected override void OnRenderSurfaceBaseLoaded(object sender, RoutedEventArgs e)
        {
            // Same 2-pixel minimum as RecreateSurface; unlike there, Loaded calls Init without
            // checking support or whether the renderer already started.
            var width = Math.Max((int)this.ActualWidth, 2);
            var height = Math.Max((int)this.ActualHeight, 2);
            this._unmanagedRenderer.Init(width, height, _onInitializationFailed);
            base.OnRenderSurfaceBaseLoaded(sender, e);
        }

        /// <summary>
        /// Free-up unmanaged resources (dispose Direct3D resource, etc) 
        /// </summary>
        protected override void DisposeUnmanagedResources()
        {
            // Decremented before anything is disposed, so the instance whose count reaches zero is
            // the one that frees the shared resources.
            var newId = Interlocked.Decrement(ref _staticInstanceCounter);

            base.DisposeUnmanagedResources();

            if (this._unmanagedRenderer != null)
            {
                this._unmanagedRenderer.Dispose();
                // Shared resources are released only when this is the last live instance; an
                // instance that is never disposed keeps them alive.
                if (newId == 0)
                {
                    this._unmanagedRenderer.DisposeSharedResources();
                    
                }
                // Cleared so the null check above skips renderer disposal on later calls.
                this._unmanagedRenderer = null;
            }
        }

        #endregion

        /// <summary>
        /// Returns true only when the support flags pass and a test renderer is created without
        /// raising its failure callback.
        /// </summary>
        private static bool TestCreate()
        {
            try
            {
                if (Direct3D10CompatibilityHelper.SupportsDirectX10)
                {
                    var isValid = true;

                    // Create a small size image
                    UnManagedRenderer.Create(600, 400, delegate (object sender, DXErrorEventArgs s)
                    {
                        isValid = false;
                    });

                    // The shared resources built by the test are released straight away.
                    UnManagedRenderer.DisposeSharedResources();

                    return isValid;
                } 
            }
            catch (Exception)
            {
                // Any exception during the test counts as unsupported.
                return false;
            }

            return false;
        }
    }
}
