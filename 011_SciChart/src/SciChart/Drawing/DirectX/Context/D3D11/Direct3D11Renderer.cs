/*
 * Owns the single process-wide Direct3D 11 renderer used for chart drawing, together with a
 * Direct3D 9Ex device, its shaders, render states, render buffers and a cache of dash-pattern
 * textures. StartD3D creates the shared Instance under a type lock and EndD3D disposes it; drawing
 * code then binds targets, viewport, depth and culling state through the instance methods.
 * Initialization failures and later rendering failures are reported through DXErrorEventArgs
 * handlers rather than thrown, when a handler is supplied. Dash textures are built on demand and
 * reused for equal dash arrays, and bitmaps can be turned into B8G8R8A8 textures.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using SharpDX;
using SharpDX.D3DCompiler;
using SciChart.Core.Utility;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using Device = SharpDX.Direct3D11.Device;
using Effect = SharpDX.Direct3D11.Effect;
using DeviceEx = SharpDX.Direct3D9.DeviceEx;
using Direct3DEx = SharpDX.Direct3D9.Direct3DEx;
using Texture = SharpDX.Direct3D9.Texture;
using PresentParameters = SharpDX.Direct3D9.PresentParameters;
using PresentInterval = SharpDX.Direct3D9.PresentInterval;
using CreateFlags = SharpDX.Direct3D9.CreateFlags;
using SciChart.Drawing.DirectX.Common;
using SciChart.Drawing.DirectX.Context.D3D11.RenderBuffers;
using SciChart.Drawing.DirectX.Engine2D.Data;
using SciChart.Drawing.DirectX.Engine2D.Effects;
using Configuration = SharpDX.Configuration;

namespace SciChart.Drawing.DirectX.Context.D3D11
{
    internal partial class Direct3D11Renderer : IDisposable
    {
        /// <summary>
        /// Surface size in pixels, seeded from the constructor arguments.
        /// </summary>
        public int ActualWidth;
        public int ActualHeight;
        private IntPtr _mainHandle = IntPtr.Zero;
        private static int _activeClientsCount;

        #region D3D Tools

        public Device _d3d11Device;
        public DeviceContext _d3d11DeviceContext;
        public SwapChain _swapChain;
        public Factory _factory;
        public Adapter _adapter;
        public Output _output;

        // Shaders
        public Effect _effect2D;
        private DepthStencilState _depthDisabledStencilState;

        public Direct3D11LinesRenderBuffer _renderLinesBuffer;
        public Direct3D11SpritesRenderBuffer _renderSpritesBuffer;
        public Direct3D11ColorSpritesRenderBuffer _renderColorSpritesBuffer;
        public Direct3D11PolygonsRenderBuffer _renderPolygonsBuffer;
        public Direct3D11GammaSeriesRenderBuffer _gammaSeriesBuffer;
        public Direct3D11EllipsesRenderBuffer _renderEllipsesBuffer;
        public Direct3D11PixelsRenderBuffer _renderPixelsBuffer;

        private RasterizerState _rasterizerState;
        private RasterizerState _cullBackRasterizerState;

        private RenderTargetView _currColorTarget;

        private DepthStencilState _depthEnabledState;
        private DepthStencilView _currDepthStencilTarget;

        public ConstantBuffer<DrawingConstantsForShaders3D> _globalConstantsBuffer;
        public DrawingConstantsForShaders3D _globalConstants;

        // DirectX 9
        public DeviceEx _dx9Device;
        private Direct3DEx _dx9Context;
        public Texture _dx9Texture;

        #endregion

        private eMatrixMode _matrixMode;
        public Color4 ClearColor = new Color4(0F, 0F, 0F, 0F);

        /// <summary>
        /// Keyed by array reference, but lookups in AquireDashTexture scan the keys and compare
        /// contents, so any array with the same values reuses the cached view.
        /// </summary>
        private Dictionary<double[], ShaderResourceView> _dashTexturesDictionary = new Dictionary<double[], ShaderResourceView>();
        /// <summary>
        /// Keeps every dash Texture2D created by AquireDashTexture alongside the views made from
        /// it.
        /// </summary>
        private List<Texture2D> _dashTextures = new List<Texture2D>(); 

        /// <summary>
        /// Shared renderer set by StartD3D and cleared by EndD3D; several members also reach the
        /// device through this field instead of this.
        /// </summary>
        public static Direct3D11Renderer Instance;

        private static DispatcherTimer timer;

        public SharpDX.Direct3D11.Query _gpuQuery;

        /// <summary>
        /// Cached view for a null dash array, which is kept out of the dictionary.
        /// </summary>
        private ShaderResourceView NullTexture;

        /// <summary>
        /// Standard Win32 window style, list box and message values used with the imported user32
        /// functions.
        /// </summary>
        internal const int WS_CHILD = 0x40000000;
        internal const int WS_VISIBLE = 0x10000000;
        internal const int LBS_NOTIFY = 0x00000001;
        internal const int HOST_ID = 2;
        internal const int SW_HIDE = 0;
        internal const int LISTBOX_ID = 0x00000001;
        internal const int WS_VSCROLL = 0x00200000;
        internal const int WS_BORDER = 0x00800000;
        internal const int WM_PAINT = 0x000F;

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr GetDesktopWindow();

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        internal static extern IntPtr CreateWindowEx(
           int dwExStyle,
           String lpszClassName,
           String lpszWindowName,
           int style,
           int x, int y,
           int width, int height,
           IntPtr hwndParent,
           IntPtr hMenu,
           IntPtr hInst,
           [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.AsAny)] object pvParam);

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        internal static extern bool DestroyWindow(IntPtr hwnd);

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        internal static extern bool MoveWindow(IntPtr hwnd, int x, int y, int width, int height, bool brepaint);

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        internal static extern bool UpdateWindow(IntPtr hwnd);

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        internal static extern IntPtr GetActiveWindow();

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        internal static extern bool ShowWindow(IntPtr hwnd, int iCmd);

        public void Dispose()
        {
            ShutdownD3D();
        }

        /// <summary>
        /// Creates the shared renderer once; later calls return at once while Instance is set. The
        /// same handler is passed both as the initialization-failure handler and as the
        /// rendering-failure handler.
        /// </summary>
        public static void StartD3D(int width, int height, EventHandler<DXErrorEventArgs> initializationFailedHandler)
        {
            lock (typeof(Direct3D11Renderer))
            {
                if (Instance != null) return;

                // Lets SharpDX release COM objects from finalizers when they are not disposed
                // explicitly.
                Configuration.EnableReleaseOnFinalizer = true;
                Instance = new Direct3D11Renderer(width, height, initializationFailedHandler, initializationFailedHandler);
            }
        }


        /// <summary>
        /// Disposes the shared renderer, which runs ShutdownD3D, and clears Instance so a later
        /// StartD3D can build a new one.
        /// </summary>
        public static void EndD3D()
        {
            lock (typeof(Direct3D11Renderer))
            {
                Disposer.RemoveAndDispose(Instance);
                Instance = null;
            }
        }

        #region Engine2D Support

        public event EventHandler<DXErrorEventArgs> _renderingFailedHandler = null;

        /// <summary>
        /// Returns true when a rendering-failure handler exists and was invoked with the exception,
        /// and false otherwise, leaving the caller to deal with the error.
        /// </summary>
        public bool HandleRenderFailedCallback(Exception ex)
        {
            if (this._renderingFailedHandler != null)
            {
                DXErrorEventArgs evt = new DXErrorEventArgs();
                evt.Exception = ex;
                this._renderingFailedHandler(this, evt);
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Runs InitializeD3D. If it throws, the exception goes to initializationFailedHandler when
        /// there is one, otherwise it is wrapped in DirectXException; in the handler case the
        /// object is still created and assigned to Instance, possibly only partly initialized.
        /// </summary>
        private Direct3D11Renderer(int iInitialWidth, int iInitialHeight, EventHandler<DXErrorEventArgs> initializationFailedHandler, EventHandler<DXErrorEventArgs> renderingFailedHandler)
        {
            this._renderingFailedHandler = renderingFailedHandler;

            ActualWidth = iInitialWidth;
            ActualHeight = iInitialHeight;

            try
            {
                InitializeD3D();
            }
            catch (Exception ex)
            {
                var exceptionHandler = initializationFailedHandler;
                var args = new DXErrorEventArgs { Exception = ex };
                if (exceptionHandler != null)
                {
                    exceptionHandler(this, args);
                }
                else
                {
                    throw new DirectXException("Failure to initialize the Direct3D11RenderSurface. Please see inner exception for details", ex);
                }
            }
        }

        /// <summary>
        /// Binds only the color target and remembers it, so SetDepthTarget and Clear can use it
        /// later; call this before SetDepthTarget.
        /// </summary>
        public void SetColorTarget(RenderTargetView colorTarget)
        {
            _currColorTarget = colorTarget;
            _d3d11DeviceContext.OutputMerger.SetTargets(_currColorTarget);
        }

        public void SetDepthTarget(DepthStencilView depthStencilView)
        {
            _currDepthStencilTarget = depthStencilView;
            // Rebinds the stored color target together with the new depth view, since
            // output-merger targets are set as one group.
            _d3d11DeviceContext.OutputMerger.SetTargets(depthStencilView, _currColorTarget);
        }

        public void Clear(Color4 clearColor)
        {
            _d3d11DeviceContext.ClearRenderTargetView(_currColorTarget, clearColor);
            // Resets depth to 1.0 (farthest) and stencil to 0 on the current depth view.
            _d3d11DeviceContext.ClearDepthStencilView(_currDepthStencilTarget, DepthStencilClearFlags.Depth | DepthStencilClearFlags.Stencil, 1.0f, 0);
        }

        public void SetViewPort(int x, int y, int width, int height)
        {
            _d3d11DeviceContext.Rasterizer.SetViewport(new Viewport(x, y, width, height));
            // Stores the viewport size in the x and y of the shared constants; only the CPU-side
            // copy is changed here.
            Instance._globalConstants.Viewport = new Vector4(width, height, 0, 0);
        }

        public void SetDepthTestEnabled(bool bDepthEnabled)
        {
            // Binds the enabled or the disabled depth state.
            if (bDepthEnabled)
            {
                _d3d11DeviceContext.OutputMerger.SetDepthStencilState(_depthEnabledState);
            }
            else
            {
                _d3d11DeviceContext.OutputMerger.SetDepthStencilState(_depthDisabledStencilState);
            }

        }

        /// <summary>
        /// Builds a hardware Direct3D 9Ex device on adapter 0, with the desktop window as its
        /// device window, in windowed discard mode.
        /// </summary>
        private void CreateDx9Device()
        {
            _dx9Context = new Direct3DEx();

            var presentParams = new PresentParameters
            {
                Windowed = true,
                SwapEffect = SharpDX.Direct3D9.SwapEffect.Discard,
                DeviceWindowHandle = GetDesktopWindow(),
                PresentationInterval = PresentInterval.Default
            };

            // Multithreaded allows calls from more than one thread; FpuPreserve stops Direct3D 9
            // from switching the FPU to single precision, which would affect double math in the
            // rest of the process.
            _dx9Device = new DeviceEx(_dx9Context, 0, SharpDX.Direct3D9.DeviceType.Hardware, IntPtr.Zero,
                                        CreateFlags.HardwareVertexProcessing |
                                        CreateFlags.Multithreaded |
                                        CreateFlags.FpuPreserve,
                                        presentParams);
        }

        /// <summary>
        /// Compiles the Shaders2.fx effect source with the fx_5_0 profile and loads it as
        /// _effect2D. A D3D11_RENDERER macro is defined, or D3D10_RENDERER on feature levels 10_0
        /// and 10_1, so the effect source can pick paths for the device in use.
        /// </summary>
        [System.Reflection.Obfuscation(Feature = "encryptconstants", Exclude = true)]
        private void InitializeShaders()
        {
            ShaderMacro d3dMacro = new ShaderMacro("D3D11_RENDERER", "");
            string featureProfileVersion = "fx_5_0";
            if (_d3d11Device.FeatureLevel == SharpDX.Direct3D.FeatureLevel.Level_10_0 ||
                _d3d11Device.FeatureLevel == SharpDX.Direct3D.FeatureLevel.Level_10_1)
            {
                d3dMacro = new ShaderMacro("D3D10_RENDERER", "");
            }
            ShaderMacro[] fxMacro1 = new ShaderMacro[] { d3dMacro };
            var shaderCompiled = ShaderBytecode.Compile(ShaderManager.Instance.GetShaderCode("Shaders2.fx"),
                featureProfileVersion, ShaderFlags.EnableBackwardsCompatibility,
                EffectFlags.None, fxMacro1);
            var byteCode = shaderCompiled.Bytecode;
            _effect2D = new Effect(_d3d11Device, byteCode, EffectFlags.None, "<unknown>");
        }

        /// <summary>
        /// Element-wise equality: two nulls are equal, one null or differing lengths are not, and
        /// doubles are compared exactly.
        /// </summary>
        private static bool ArraysEqual(double[] a1, double[] a2)
        {
            if (a1 == null && a2 == null) return true;
            if (a1 == null || a2 == null) return false;
            if (a1.Length != a2.Length) return false;
            for (int i = 0; i < a1.Length; i++)
            {
                if (a1[i] != a2[i])
                    return false;
            }
            return true;

        }

        /// <summary>
        /// Returns a shader view for a dash pattern, building and caching a texture on a miss. A
        /// null or single-element array gives a 256x1 all-white texture. Longer arrays give a
        /// 256x256 texture whose rows switch between white and transparent at the cumulative dash
        /// boundaries, scaled so the whole pattern spans the 256 rows.
        /// </summary>
        public ShaderResourceView AquireDashTexture(double[] dashStrokeArray)
        {
            // A null array returns the cached view only after it has been built once; the first
            // call falls through and stores it at the end.
            if (dashStrokeArray == null && NullTexture != null)
                return NullTexture;

            foreach (var dashArray in _dashTexturesDictionary.Keys)
            {
                if (ArraysEqual(dashArray, dashStrokeArray))
                {
                    return _dashTexturesDictionary[dashArray];
                }   
            }

            // One fully opaque white row of 256 texels, copied into every row that is on.
            uint[] pixels = new uint[256];
            for (uint idx = 0; idx < 256; idx++)
                pixels[idx] = 0xffffffff;

            int w = 256;
            int h = 1;

            uint[] base_texels = null;

            float deg_stroke_combination_length = 0.0f;
            // Total pattern length, used to scale each boundary to a row index.
            if (dashStrokeArray != null && dashStrokeArray.Length > 1)
            {
                for (uint idx = 0; idx < dashStrokeArray.Length; idx++)
                    deg_stroke_combination_length += (float)dashStrokeArray[(int)idx];

                int[] data = new int[dashStrokeArray.Length];

                h = 256;

                float fh = (float)h;

                float flen = 0.0f;

                // Each entry becomes the row where the state flips. For {2, 2}: the total is 4,
                // the first boundary is 2/4*256 = 128 and the second is 4/4*256 = 256.
                for (uint idx = 0; idx < dashStrokeArray.Length; idx++)
                {
                    flen += (float)dashStrokeArray[(int)idx];
                    float level = flen / deg_stroke_combination_length;
                    data[(int)idx] = (int)(level * fh);
                }

                base_texels = new uint[w * h];

                // Rows start on. In the {2, 2} example rows 0 to 127 are white and rows 128 to 255
                // are transparent; the boundary at 256 is never reached because the loop stops at
                // row 255.
                bool b_on = true;

                int iter_data = 0;
                for (int iRow = 0; iRow < h; iRow++)
                {
                    if (iRow == data[iter_data])
                    {
                        b_on = !b_on;
                        iter_data++;
                    }

                    if (b_on)
                    {
                        for (uint iCol = 0; iCol < w; iCol++)
                            base_texels[(iRow * w) + iCol] = pixels[iCol];
                    }
                    else
                    {
                        for (uint iCol = 0; iCol < w; iCol++)
                            base_texels[(iRow * w) + iCol] = 0;
                    }

                    
                }



            }
            else
            {
                // Without a multi-entry pattern the texture is the single white row, so h stays 1.
                base_texels = pixels;
            }
                        
            
            DataStream vTexelsStream = DataStream.Create<UInt32>(base_texels, true, false);

            // The row pitch is w * 4 bytes because each B8G8R8A8 texel is four bytes.
            DataRectangle dataRectangle = new DataRectangle((IntPtr)vTexelsStream.DataPointer, w * 4);

            var Description = new Texture2DDescription
            {
                ArraySize = 1,
                BindFlags = BindFlags.ShaderResource,
                CpuAccessFlags = CpuAccessFlags.None,
                Format = SharpDX.DXGI.Format.B8G8R8A8_UNorm,
                Width = w,
                Height = h,
                MipLevels = 1,
                SampleDescription = { Count = 1, Quality = 0 },
                Usage = ResourceUsage.Default,
                OptionFlags = ResourceOptionFlags.None
            };

            var tex = new Texture2D(_d3d11Device, Description, new[] { dataRectangle });
            _dashTextures.Add(tex);
            var ret = new ShaderResourceView(Instance._d3d11Device, (SharpDX.Direct3D11.Resource)tex);
            // The null pattern is kept in NullTexture, since a dictionary key cannot be null.
            if (dashStrokeArray == null)
                NullTexture = ret;
            else
            {
                _dashTexturesDictionary.Add(dashStrokeArray, ret);
            }
            return ret;
        }

        /// <summary>
        /// Releases every Direct3D 11 and Direct3D 9 object held by this renderer, then destroys
        /// the window handle.
        /// </summary>
        private void ShutdownD3D()
        {
            Disposer.RemoveAndDispose(_d3d11Device);
            Disposer.RemoveAndDispose(_swapChain);
            Disposer.RemoveAndDispose(_factory);
            Disposer.RemoveAndDispose(_adapter);
            Disposer.RemoveAndDispose(_output);
            Disposer.RemoveAndDispose(_effect2D);
            Disposer.RemoveAndDispose(_depthDisabledStencilState);
            Disposer.RemoveAndDispose(_renderLinesBuffer);
            Disposer.RemoveAndDispose(_renderColorSpritesBuffer);
            Disposer.RemoveAndDispose(_renderSpritesBuffer);
            Disposer.RemoveAndDispose(_gpuQuery);
            Disposer.RemoveAndDispose(_gammaSeriesBuffer);
            Disposer.RemoveAndDispose(_renderPolygonsBuffer);
            Disposer.RemoveAndDispose(_renderEllipsesBuffer);
            Disposer.RemoveAndDispose(_renderPixelsBuffer);
            Disposer.RemoveAndDispose(_rasterizerState);
            Disposer.RemoveAndDispose(_cullBackRasterizerState);
            Disposer.RemoveAndDispose(_currColorTarget);
            Disposer.RemoveAndDispose(_depthEnabledState);
            Disposer.RemoveAndDispose(_currDepthStencilTarget);
            Disposer.RemoveAndDispose(_globalConstantsBuffer);
            Disposer.RemoveAndDispose(_dx9Device);
            Disposer.RemoveAndDispose(_dx9Context);
            Disposer.RemoveAndDispose(_dx9Texture);

            if (_dx9Device != null && !_dx9Device.IsDisposed)
                _dx9Device.Dispose();

            if (_dx9Device != null && !_dx9Device.IsDisposed)
                _dx9Device.Dispose();

            DestroyWindow(_mainHandle);
        }

        /// <summary>
        /// Issues the query to mark the end of submitted work, then polls it until its data is
        /// available, that is until the GPU has finished that work.
        /// </summary>
        public void WaitForGPU()
        {
            _d3d11Device.ImmediateContext.End(_gpuQuery);
            // Busy-waits with no sleep or timeout, so the calling thread stays blocked until the
            // GPU has finished.
            while (!_d3d11Device.ImmediateContext.IsDataAvailable(_gpuQuery))
            {
            }
        }

        public void SetCullingEnabled(bool _bEnabled)
        {

            // true selects the back-face-culling rasterizer state, false the plain one.
            _d3d11Device.ImmediateContext.Rasterizer.State = _bEnabled ? _cullBackRasterizerState : _rasterizerState;
        }

        public eMatrixMode GetMatrixMode()
        {
            return _matrixMode;
        }


        /// <summary>
        /// Thrown by the constructor when Direct3D initialization fails and no handler was
        /// supplied; the original error is the inner exception.
        /// </summary>
        public class DirectXException : Exception
        {
            public DirectXException(string message, Exception ex)
                : base(message, ex)
            {
            }
        }
        /// <summary>
        /// Re-encodes the bitmap as PNG, decodes it with BitmapImage and converts it to Bgra32 so
        /// the pixels read back in a 32-bit format that matches the B8G8R8A8 texture layout.
        /// </summary>
        public static Texture2D CreatetextureFromBitmap(BitmapSource bmp)
        {
            Texture2D texture;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                var encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bmp));
                encoder.Save(memoryStream);
                memoryStream.Position = 0;

                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.StreamSource = memoryStream;
                bitmapImage.EndInit();
                var convertedBitmap = new FormatConvertedBitmap(bitmapImage, System.Windows.Media.PixelFormats.Bgra32, null, 0);


                var Description = new Texture2DDescription
                {
                    ArraySize = 1,
                    BindFlags = BindFlags.ShaderResource,
                    CpuAccessFlags = CpuAccessFlags.None,
                    Format = SharpDX.DXGI.Format.B8G8R8A8_UNorm,
                    Width = bmp.PixelWidth,
                    Height = bmp.PixelHeight,
                    MipLevels = 1,
                    SampleDescription = { Count = 1, Quality = 0 },
                    Usage = ResourceUsage.Default,
                    OptionFlags = ResourceOptionFlags.None
                };

                // PixelWidth and PixelHeight are pixel counts, independent of DPI.
                int w = bmp.PixelWidth;
                // Buffer size is 4 bytes per pixel for Bgra32; for a 100x50 bitmap that is
                // 100*50*4 = 20000 bytes, with a stride of 400.
                int h = bmp.PixelHeight;
                int totalDataSize = w *h * 32/8;
                IntPtr allocPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(totalDataSize);
                int strideInBytes = w * 32/ 8;
                // Int32Rect.Empty copies the whole bitmap into the unmanaged buffer.
                convertedBitmap.CopyPixels(System.Windows.Int32Rect.Empty, allocPtr, totalDataSize, strideInBytes);
                DataRectangle dataRectangle = new DataRectangle(allocPtr, Description.Width * 4);
                texture = new Texture2D(Instance._d3d11Device, Description, new[] { dataRectangle });
                // The buffer can be freed once the texture exists, because Direct3D 11 copies the
                // initial data when the texture is created.
                System.Runtime.InteropServices.Marshal.FreeHGlobal(allocPtr);
            }
            return texture;
        }
    }

}
