/*
 * Creates and owns one process-wide Direct3D 10 renderer, plus a Direct3D 9Ex device with sprite
 * and line helpers. StartD3D builds the shared Instance under a type lock. The private constructor
 * runs InitializeD3D, which creates, in order, a hidden window for the swap chain, the device,
 * both effects, the six render buffers, rasterizer and depth states, a constant buffer and an
 * event query. Callers bind targets through SetColorTarget and then SetDepthTarget before Clear,
 * because Clear works on the remembered targets. EndD3D disposes the instance, and ShutdownD3D
 * releases every resource and the hidden window.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using SciChart.Core.Utility;
using SciChart.Drawing.DirectX.Common;
using SciChart.Drawing.DirectX.Context.D3D10.RenderBuffers;
using SciChart.Drawing.DirectX.Engine2D.Data;
using SciChart.Drawing.DirectX.Engine2D.Effects;
using SharpDX;
using SharpDX.D3DCompiler;
using SharpDX.Direct3D10;
using SharpDX.Direct3D9;
using SharpDX.DXGI;
using Bool = SharpDX.Bool;
using DeviceType = SharpDX.Direct3D9.DeviceType;
using Format = SharpDX.DXGI.Format;
using EffectFlags = SharpDX.D3DCompiler.EffectFlags;
using Factory = SharpDX.DXGI.Factory;
using FillMode = SharpDX.Direct3D10.FillMode;
using Usage = SharpDX.DXGI.Usage;
using Device1 = SharpDX.Direct3D10.Device1;
using Effect = SharpDX.Direct3D10.Effect;
using Query = SharpDX.Direct3D10.Query;
using QueryType = SharpDX.Direct3D10.QueryType;
using ShaderBytecode = SharpDX.D3DCompiler.ShaderBytecode;
using Sprite = SharpDX.Direct3D9.Sprite;
using SwapEffect = SharpDX.DXGI.SwapEffect;
using Viewport = SharpDX.Viewport;

namespace SciChart.Drawing.DirectX.Context.D3D10
{
    /// <summary>
    /// Only StartD3D can build this, since the constructor is private, and the result is published
    /// through the static Instance field.
    /// </summary>
    internal class Direct3D10Renderer : IDisposable
    {
        /// <summary>
        /// These hold the size passed to StartD3D; nothing in this class changes them after
        /// construction.
        /// </summary>
        public int ActualWidth;
        public int ActualHeight;

        /// <summary>
        /// This is the hidden window that serves as the swap chain's output; it is destroyed at the
        /// end of ShutdownD3D.
        /// </summary>
        private IntPtr _mainHandle;
        private static int _activeClientsCount;

        /// <summary>
        /// Every effect, state, buffer and query below is created on this device, so all of them
        /// become unusable once it is disposed.
        /// </summary>
        public Device1 _d3d10Device;
        
        public SwapChain _swapChain;
        public Factory _factory;
        public Adapter _adapter;
        public Output _output;
        /// <summary>
        /// The six render buffers all share _effect2D; _effect3D is only created and disposed in
        /// this class.
        /// </summary>
        public Effect _effect2D;
        public Effect _effect3D;

        private DepthStencilState _depthDisabledStencilState;
        /// <summary>
        /// These render buffers are created in InitializeD3D with fixed capacities and disposed in
        /// ShutdownD3D.
        /// </summary>
        public Direct3D10LinesRenderBuffer _renderLinesBuffer;
        public Direct3D10SpritesRenderBuffer _renderSpritesBuffer;
        public Direct3D10PolygonsRenderBuffer _renderPolygonsBuffer;
        public Direct3D10GammaSeriesRenderBuffer _gammaSeriesBuffer;
        public Direct3D10EllipsesRenderBuffer _renderEllipsesBuffer;
        public Direct3D10PixelsRenderBuffer _renderPixelsBuffer;


        /// <summary>
        /// Both states come from one description and differ only in CullMode; SetCullingEnabled
        /// switches between them.
        /// </summary>
        private RasterizerState _rasterizerState;
        private RasterizerState _cullBackRasterizerState;

        /// <summary>
        /// The colour target is remembered so that SetDepthTarget can rebind it together with a
        /// depth view, and so that Clear can clear it.
        /// </summary>
        private RenderTargetView _currColorTarget;

        private DepthStencilState _depthEnabledState;
        private DepthStencilView _currDepthStencilTarget;

        /// <summary>
        /// SetViewPort writes the viewport size into _globalConstants on the CPU side; this class
        /// does not upload those values into the buffer.
        /// </summary>
        public ConstantBuffer<DrawingConstantsForShaders3D> _globalConstantsBuffer;
        public DrawingConstantsForShaders3D _globalConstants;

        /// <summary>
        /// The Direct3D 9Ex device exists only outside test mode; in test mode it and its sprite
        /// and line helpers stay null.
        /// </summary>
        public DeviceEx _dx9Device;
        private Direct3DEx _dx9Context;
        public Texture _dx9Texture;

        private eMatrixMode _matrixMode;

        public event EventHandler<DXErrorEventArgs> _renderingFailedHandler;

        public Color4 ClearColor = new Color4(0, 0, 0, 0);

        /// <summary>
        /// StartD3D sets this and EndD3D clears it, both while holding the lock on the type.
        /// </summary>
        public static Direct3D10Renderer Instance;
        public Sprite _defaultSprite;
        public Line _lineRenderer;
        private static DispatcherTimer timer;

        /// <summary>
        /// If initialization throws and a handler was given, the handler gets the exception and the
        /// constructor returns normally, so StartD3D still publishes this partly initialized
        /// object. Without a handler, a DirectXException is thrown and Instance stays null.
        /// </summary>
        private Direct3D10Renderer(int iInitialWidth, int iInitialHeight, EventHandler<DXErrorEventArgs> initializationFailedHandler)
        {
            ActualWidth = iInitialWidth;
            ActualHeight = iInitialHeight;

            try
            {
                InitializeD3D();
            }
            catch (Exception ex)
            {
                var handler = initializationFailedHandler;
                var args = new DXErrorEventArgs {Exception = ex};
                if (handler != null)
                {
                    handler(this, args);
                }
                else
                {
                    throw new DirectXException(
                        "Failure to initialize the Direct3D10RenderSurface. Please Contact Support for assistance", ex);
                }
            }
        }

        /// <summary>
        /// Supplies the device window for the Direct3D 9Ex presentation parameters.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetDesktopWindow")]
        static extern IntPtr GetDesktopWindow();

        /// <summary>
        /// Used in InitializeD3D to create the hidden "static" window that the swap chain presents
        /// to.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal static extern IntPtr CreateWindowEx(int dwExStyle,
            string lpszClassName,
            string lpszWindowName,
            int style,
            int x, int y,
            int width, int height,
            IntPtr hwndParent,
            IntPtr hMenu,
            IntPtr hInst,
            [MarshalAs(UnmanagedType.AsAny)] object pvParam);


        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal static extern bool DestroyWindow(IntPtr hwnd);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal static extern bool MoveWindow(IntPtr hwnd, int x, int y, int width, int height, bool brepaint);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal static extern bool UpdateWindow(IntPtr hwnd);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal static extern IntPtr GetActiveWindow();

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal static extern bool ShowWindow(IntPtr hwnd, int iCmd);

        internal const int WS_CHILD = 0x40000000; // attributes for the window
        internal const int WS_VISIBLE = 0x10000000;
        internal const int LBS_NOTIFY = 0x00000001;
        internal const int HOST_ID = 0x00000002;
        /// <summary>
        /// Passed to ShowWindow so that the swap-chain window is never visible.
        /// </summary>
        internal const int SW_HIDE = 0x00000000;
        internal const int LISTBOX_ID = 0x00000001;
        internal const int WS_VSCROLL = 0x00200000;
        internal const int WS_BORDER = 0x00800000;
        internal const int WM_PAINT = 0x000F;

        /// <summary>
        /// EndD3D reaches this method through Disposer.RemoveAndDispose.
        /// </summary>
        public void Dispose()
        {
            ShutdownD3D();
        }

        /// <summary>
        /// Binding only a colour target leaves no depth view on the output merger, although
        /// _currDepthStencilTarget still remembers the old one; call SetDepthTarget afterwards if
        /// depth testing is needed.
        /// </summary>
        public void SetColorTarget(RenderTargetView colorTarget)
        {
            _currColorTarget = colorTarget;
            _d3d10Device.OutputMerger.SetTargets(_currColorTarget);
        }

        /// <summary>
        /// Rebinds the colour target remembered by SetColorTarget, so the colour target must be set
        /// first or the depth view is bound alone.
        /// </summary>
        public void SetDepthTarget(DepthStencilView depthStencilView)
        {
            _currDepthStencilTarget = depthStencilView;
            _d3d10Device.OutputMerger.SetTargets(depthStencilView, _currColorTarget);
        }


        /// <summary>
        /// Depth is cleared to 1.0, the far end of the viewport range set in SetViewPort, so with
        /// the LessEqual comparison the first fragment at any depth passes. Stencil is cleared to
        /// 0.
        /// </summary>
        public void Clear(Color4 clearColor)
        {
            _d3d10Device.ClearRenderTargetView(_currColorTarget, clearColor);

            _d3d10Device.ClearDepthStencilView(_currDepthStencilTarget,
                DepthStencilClearFlags.Depth | DepthStencilClearFlags.Stencil, 1.0f, 0);
        }

        /// <summary>
        /// The depth range is always 0 to 1. Only the width and height reach the shader constants,
        /// and they go onto Instance rather than this object. For example, SetViewPort(10, 20, 800,
        /// 600) stores (800, 600, 0, 0).
        /// </summary>
        public void SetViewPort(int x, int y, int width, int height)
        {
            _d3d10Device.Rasterizer.SetViewports(new Viewport(x, y, width, height, 0.0f, 1.0f));
            Instance._globalConstants.Viewport = new Vector4(width, height, 0, 0);
        }

        /// <summary>
        /// Passing false binds the disabled depth-stencil state.
        /// </summary>
        public void SetDepthTestEnabled(bool bDepthEnabled)
        {
            // The enabled state compares with LessEqual and writes all depth bits, as built in
            // InitializeD3D.
            if (bDepthEnabled)
                _d3d10Device.OutputMerger.SetDepthStencilState(_depthEnabledState, 0);
            else
                _d3d10Device.OutputMerger.SetDepthStencilState(_depthDisabledStencilState, 0);
        }


        /// <summary>
        /// Loads the two precompiled effect files from ShaderManager and builds the 2D and 3D
        /// effects on the device; any failure is rethrown wrapped in a new Exception that keeps the
        /// original as its inner exception.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1302:SpecifyLanguageExplicitly", MessageId = "SciChart.Drawing.DirectX.Engine2D.Effects.ShaderManager.get_Instance"), SuppressMessage("Microsoft.Security", "CA2107:ReviewDenyAndPermitOnlyUsage")]
        [Obfuscation(Feature = "encryptconstants", Exclude = true)]
        private void InitializeShaders()
        {            
            try
            {
                ShaderBytecode byteCode = ShaderManager.Instance.GetByteCode("Shaders2.fxobj");
               
                _effect2D = new Effect(_d3d10Device, byteCode);
                
                ShaderBytecode byteCode3D = ShaderManager.Instance.GetByteCode("Shaders3D.fxobj");
                
                _effect3D = new Effect(_d3d10Device, byteCode3D);
            }
            catch (Exception ex)
            {
                throw new Exception("FFS man rebuild will ya", ex);
            }
        }

        /// <summary>
        /// Once an instance exists, later calls return at once and ignore their width, height and
        /// handler. EnableReleaseOnFinalizer is switched on before the first device object is
        /// created.
        /// </summary>
        public static void StartD3D(int width, int height, EventHandler<DXErrorEventArgs> initializationFailedHandler)
        {
            lock (typeof (Direct3D10Renderer))
            {
                if (Instance != null)
                    return;

                Configuration.EnableReleaseOnFinalizer = true;
                Instance = new Direct3D10Renderer(width, height, initializationFailedHandler);
            }
        }

        /// <summary>
        /// Instance is set to null afterwards so that a later StartD3D builds a fresh renderer.
        /// </summary>
        public static void EndD3D()
        {
            lock (typeof (Direct3D10Renderer))
            {
                Disposer.RemoveAndDispose(ref Instance);
                Instance = null;
            }
        }

        /// <summary>
        /// Creates a windowed Direct3D 9Ex hardware device on adapter 0, with multithreaded use and
        /// FPU preservation enabled, and then the sprite and line helpers that depend on it.
        /// </summary>
        private void CreateDx9Device()
        {
            _dx9Context = new Direct3DEx();

            var presentParams = new PresentParameters()
            {
                Windowed = true,
                SwapEffect = SharpDX.Direct3D9.SwapEffect.Discard,
                DeviceWindowHandle = GetDesktopWindow(),
                PresentationInterval = PresentInterval.Default
            };

            _dx9Device = new DeviceEx(_dx9Context, 0, DeviceType.Hardware, IntPtr.Zero,
                CreateFlags.HardwareVertexProcessing | CreateFlags.Multithreaded | CreateFlags.FpuPreserve, presentParams);

            _defaultSprite = new Sprite(_dx9Device);
            _lineRenderer = new Line(_dx9Device);
        }

        public SharpDX.Direct3D10.Query _gpuQuery;

        /// <summary>
        /// The order matters: InitializeShaders must run before the render buffers, because each
        /// buffer receives _effect2D. The depth-disabled state is bound first but replaced by the
        /// enabled state near the end, so the device leaves this method with depth testing on.
        /// </summary>
        private void InitializeD3D()
        {
            // In test mode the DX9 device, _defaultSprite and _lineRenderer are never created.
            if (!DispatcherUtil.GetTestMode())
                CreateDx9Device();

            DeviceCreationFlags creationFlags = DeviceCreationFlags.BgraSupport;


            // A swap chain needs an output window, so a hidden 1024x768 static window is created
            // for it. The window has no parent and no style flags.
            _mainHandle = CreateWindowEx(0, "static", "",
                        0,
                        0, 0, 1024, 768,
                        System.IntPtr.Zero,
                        System.IntPtr.Zero,
                        System.IntPtr.Zero,
                        0);
                    ShowWindow(_mainHandle, SW_HIDE);
                   
          // The swap chain has a single back buffer with one sample per pixel and no
          // multisampling.
          var  swapChainDescription = new SwapChainDescription
                {
                    ModeDescription =
                        new ModeDescription(1024, 768,
                                            new Rational(1, 60), Format.R8G8B8A8_UNorm),
                    SampleDescription = new SampleDescription(1, 0),
                    Usage = Usage.RenderTargetOutput | Usage.BackBuffer,
                    BufferCount = 1,
                    OutputHandle = _mainHandle,
                    IsWindowed = true,
                    SwapEffect = SwapEffect.Discard,
                    Flags = SwapChainFlags.AllowModeSwitch
                }
            ;

            // Hardware at feature level 10.0 is required; if creation fails, the exception reaches
            // the constructor's catch block.
            Device1.CreateWithSwapChain(DriverType.Hardware, creationFlags, swapChainDescription, FeatureLevel.Level_10_0, out _d3d10Device, out _swapChain);
            
            // The first adapter and its first output are taken; First throws if the adapter
            // reports no outputs.
            _factory = new Factory();
            _adapter = _factory.GetAdapter(0);
            _output = _adapter.Outputs.First();
            InitializeShaders();

            _depthDisabledStencilState = new DepthStencilState(_d3d10Device, new DepthStencilStateDescription
            {
                DepthWriteMask = DepthWriteMask.Zero,
                IsDepthEnabled = false,
            });

            // The capacities evaluate to 7,864,320 for lines, 524,288 for sprites and pixels,
            // 1,048,576 for polygons and gamma series, and 16,777,216 for ellipses.
            _renderLinesBuffer = new Direct3D10LinesRenderBuffer(15 * 512 * 1024, _d3d10Device, _effect2D);
            _renderSpritesBuffer = new Direct3D10SpritesRenderBuffer(512 * 1024, _d3d10Device, _effect2D);
            _renderPolygonsBuffer = new Direct3D10PolygonsRenderBuffer(2048 * 512, _d3d10Device, _effect2D);
            _gammaSeriesBuffer = new Direct3D10GammaSeriesRenderBuffer(2048 * 512, _d3d10Device, _effect2D);
            _renderEllipsesBuffer = new Direct3D10EllipsesRenderBuffer(32 * 512 * 1024, _d3d10Device, _effect2D);
            _renderPixelsBuffer = new Direct3D10PixelsRenderBuffer(512 * 1024, _d3d10Device, _effect2D);

            // This binding lasts only until _depthEnabledState is bound further down.
            _d3d10Device.OutputMerger.SetDepthStencilState(_depthDisabledStencilState, 1);

            // The base state draws solid triangles with no culling, counter-clockwise front faces,
            // and scissor, multisampling and line antialiasing all off.
            var rasterizerStateDesc = new RasterizerStateDescription
            {
                CullMode = CullMode.None,
                DepthBias = 0,
                DepthBiasClamp = 0,
                FillMode = FillMode.Solid,
                IsAntialiasedLineEnabled = false,
                IsFrontCounterClockwise = true,
                IsMultisampleEnabled = false,
                IsScissorEnabled = false,
                SlopeScaledDepthBias = 0
            };
            _rasterizerState = new RasterizerState(_d3d10Device, rasterizerStateDesc);

            _d3d10Device.Rasterizer.State = _rasterizerState;

            // The same description is reused so that the cull-back state differs from the base
            // state only in culling.
            rasterizerStateDesc.CullMode = CullMode.Back;

            _cullBackRasterizerState = new RasterizerState(_d3d10Device, rasterizerStateDesc);

            var depthStateDesc = new DepthStencilStateDescription
            {
                IsDepthEnabled = true,
                DepthWriteMask = DepthWriteMask.All,
                DepthComparison = Comparison.LessEqual,
                IsStencilEnabled = false
            };

            _depthEnabledState = new DepthStencilState(_d3d10Device, depthStateDesc);

            _d3d10Device.OutputMerger.SetDepthStencilState(_depthEnabledState, 0);

            _globalConstantsBuffer = new ConstantBuffer<DrawingConstantsForShaders3D>(_d3d10Device);

            // This event query is what WaitForGPU uses to detect that the GPU has finished its
            // queued work.
            var queryDesc = new QueryDescription() {Type = QueryType.Event, Flags = QueryFlags.None};
            _gpuQuery = new Query(_d3d10Device, queryDesc);
        }

        /// <summary>
        /// Ends the event query and then polls it without sleeping until its data reads 1, meaning
        /// the GPU has finished every command issued before End. The calling thread is blocked for
        /// that whole time.
        /// </summary>
        public void WaitForGPU()
        {
            _gpuQuery.End();

            int _queryIterationMax = 0;
            while (true)
            {
                using (DataStream dataStream = _gpuQuery.GetData())
                {
                    int data = dataStream.ReadInt();

                    if (data == 1)
                        break;
                }

                _queryIterationMax++;
            }
        }

        /// <summary>
        /// Each RemoveAndDispose call releases a field and clears its reference. Once this
        /// finishes, the renderer cannot be used again, because the device, buffers and hidden
        /// window are all gone.
        /// </summary>
        private void ShutdownD3D()
        {
                Disposer.RemoveAndDispose(ref _d3d10Device);
                Disposer.RemoveAndDispose(ref _swapChain);
                Disposer.RemoveAndDispose(ref _factory);
                Disposer.RemoveAndDispose(ref _adapter);
                Disposer.RemoveAndDispose(ref _output);
                Disposer.RemoveAndDispose(ref _effect2D);
                Disposer.RemoveAndDispose(ref _effect3D);
                Disposer.RemoveAndDispose(ref _depthDisabledStencilState);

                Disposer.RemoveAndDispose(ref _renderLinesBuffer);
                Disposer.RemoveAndDispose(ref _renderSpritesBuffer);
                Disposer.RemoveAndDispose(ref _gpuQuery);
                Disposer.RemoveAndDispose(ref _gammaSeriesBuffer);
                Disposer.RemoveAndDispose(ref _renderPolygonsBuffer);
                Disposer.RemoveAndDispose(ref _renderEllipsesBuffer);
                Disposer.RemoveAndDispose(ref _renderPixelsBuffer);
                Disposer.RemoveAndDispose(ref _rasterizerState);
                Disposer.RemoveAndDispose(ref _cullBackRasterizerState);
                Disposer.RemoveAndDispose(ref _currColorTarget);
                Disposer.RemoveAndDispose(ref _depthEnabledState);
                Disposer.RemoveAndDispose(ref _currDepthStencilTarget);
                Disposer.RemoveAndDispose(ref _globalConstantsBuffer);

                Disposer.RemoveAndDispose(ref _lineRenderer);
                Disposer.RemoveAndDispose(ref _defaultSprite);
                Disposer.RemoveAndDispose(ref _dx9Device);
                Disposer.RemoveAndDispose(ref _dx9Context);
                Disposer.RemoveAndDispose(ref _dx9Texture);


                if (_dx9Device != null && !_dx9Device.IsDisposed)
                {
                    _dx9Device.Dispose();
                }
                if (_dx9Device != null && !_dx9Device.IsDisposed)
                {
                    _dx9Device.Dispose();
                }

                // The hidden window is destroyed last, after the swap chain that presented to it
                // has been released.
                DestroyWindow(_mainHandle);
        }


        /// <summary>
        /// Enabling culling selects back-face culling; disabling it restores the no-cull state
        /// created in InitializeD3D.
        /// </summary>
        public void SetCullingEnabled(bool _bEnabled)
        {
            _d3d10Device.Rasterizer.State = _bEnabled ? _cullBackRasterizerState : _rasterizerState;
        }

        public eMatrixMode GetMatrixMode()
        {
            return _matrixMode;
        }

        /// <summary>
        /// The constructor throws this when initialization fails and no failure handler was
        /// supplied.
        /// </summary>
        private class DirectXException : Exception
        {
            public DirectXException(string message, Exception ex) : base(message)
            {

            }
        }
    }
}
