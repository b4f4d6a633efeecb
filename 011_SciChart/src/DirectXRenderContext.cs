/*
 * Holds one shared Direct3D 11 context, created once through CreateInstance under a lock, together
 * with a Direct3D 9Ex device, the effect, the render passes and the pipeline states they use. The
 * constructor runs InitializeDevice and hands any failure to the caller's error handler, or throws
 * DirectXException if there is none. Callers then set targets through SetRenderTarget and
 * SetDepthTarget, set the viewport and state, and clear, all through DeviceContext.
 * GetPaletteTexture builds and caches textures for pattern arrays, and CreateTextureFromBitmap
 * uploads WPF bitmaps. DisposeResources releases every held resource and destroys the stored
 * window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using global::SharpDX;
using global::SharpDX.D3DCompiler;
using global::SharpDX.Direct3D;
using global::SharpDX.Direct3D11;
using global::SharpDX.DXGI;
using global::SharpDX.Mathematics.Interop;
using Compile = global::SharpDX.D3DCompiler.ShaderBytecode;
using D3D11 = global::SharpDX.Direct3D11;
using RasterizerState = global::SharpDX.Direct3D11.RasterizerState;
using System.IO;
using System.Runtime.InteropServices;
using SciChart.Drawing.DirectX.Common;
using SciChart.Drawing.DirectX.Context.D3D11;

[Obsolete("The SciChart.DirectX package based on SharpDX is now obsolete since SharpDX itself has been made obsolete.\nThis has been replaced with our new in-house DirectX rendering engine.\nTo enable this, remove all instances of DirectX/Direct3D11RenderSurface from your code and set the attached property VisualXcceleratorEngine.IsEnabled=True on your SciChartSurface.")]
internal partial class DirectXRenderContext : IDisposable {

    public int				Width;
    public int 					Height;
    private IntPtr 				windowHandle;
    public SharpDX.Direct3D11.Device 			Device;
    public SharpDX.Direct3D11.DeviceContext 	DeviceContext;
    public SharpDX.DXGI.SwapChain				SwapChain;
    public SharpDX.DXGI.Factory 				Factory;
    public SharpDX.DXGI.Adapter 				Adapter;
    public SharpDX.DXGI.Output 					Output;
    public SharpDX.Direct3D11.Effect			Effect;
    DepthStencilState 						depthDisabledState;
    public StrokeRenderPass			StrokePass;
    public GeometryRenderer 			SpritePass;
    public ColoredSpritePass			ColoredSpritePass;
    public BrushGeometryWriter 			PrimitivePass;
    public LineRenderPass			LinePass;
    public LineStrokePass 			EllipsePass;
    public LineSeriesRenderer 			PixelColumnPass;
    RasterizerState 			disabledRasterizerState;
    RasterizerState 			enabledRasterizerState;
    RenderTargetView 			renderTargetView;
    DepthStencilState 			depthEnabledState;
    DepthStencilView 			depthStencilView;
    public ConstantBuffer<SceneTransformBuffer>			FrameConstantBuffer;
    public SceneTransformBuffer				FrameConstants;
    public SharpDX.Direct3D9.DeviceEx 						Direct3D9Device;
    SharpDX.Direct3D9.Direct3DEx 					direct3D;
    public SharpDX.Direct3D9.Texture 							Direct3D9Texture;
    LoadState 						loadState;
    /// <summary>
    /// The one shared context; CreateInstance sets it and DisposeInstance clears it, and several
    /// members read it directly rather than using this.
    /// </summary>
    public static DirectXRenderContext					Instance;
    public SharpDX.Direct3D11.Query FrameQuery;

    public SharpDX.Color4 ClearColor = new Color4(0, 0, 0, 0);

    /// <summary>
    /// Cache of pattern textures keyed by the caller's own array; lookups compare contents through
    /// ArraysEqual, so a caller that later changes its array also changes what that entry matches.
    /// </summary>
    private Dictionary<double[], ShaderResourceView>	paletteTextures = new Dictionary<double[], ShaderResourceView>();
    private List<global::SharpDX.Direct3D11.Texture2D>	textures = new List<global::SharpDX.Direct3D11.Texture2D>();
    private EventHandler<DXErrorEventArgs> directXError;
    /// <summary>
    /// Lock-free subscription: each accessor reads the delegate, builds the combined or reduced
    /// delegate and publishes it with CompareExchange, retrying whenever another thread changed the
    /// field in between so that no handler is lost.
    /// </summary>
    public event EventHandler<DXErrorEventArgs> DirectXError {
        add {
            EventHandler<DXErrorEventArgs> previous, current = directXError;
            do {
                previous = current;
                EventHandler<DXErrorEventArgs> combined = (EventHandler<DXErrorEventArgs>)Delegate.Combine(previous, value);
                current = global::System.Threading.Interlocked.CompareExchange(ref directXError, combined, previous);
            } while (previous != current);
        }
        remove {
            EventHandler<DXErrorEventArgs> previous, current = directXError;
            do {
                previous = current;
                EventHandler<DXErrorEventArgs> combined = (EventHandler<DXErrorEventArgs>)Delegate.Remove(previous, value);
                current = global::System.Threading.Interlocked.CompareExchange(ref directXError, combined, previous);
            } while (previous != current);
        }
    }

    /// <summary>
    /// The object still exists when InitializeDevice fails and a handler is supplied, because only
    /// the handler is told; CreateInstance stores it as Instance either way.
    /// </summary>
    private DirectXRenderContext(int width, int height, EventHandler<DXErrorEventArgs> errorHandler) {
        Width		= width;
        Height	= height;

        try {
            InitializeDevice();
        } catch (Exception e) {
            EventHandler<SciChart.Drawing.DirectX.Context.D3D11.DXErrorEventArgs> handler = errorHandler;
            SciChart.Drawing.DirectX.Context.D3D11.DXErrorEventArgs args = new SciChart.Drawing.DirectX.Context.D3D11.DXErrorEventArgs();
            args.Exception = e;

            if (handler != null)
                handler(this, args);
            else
                throw new DirectXException(StringResources.GetString(33661), e);
        }
    }

    public void Dispose() {
        DisposeResources();
    }

    // singleton

    public static void CreateInstance(int width, int height, EventHandler<SciChart.Drawing.DirectX.Context.D3D11.DXErrorEventArgs> errorHandler) {
        // A call made while an instance exists returns at once, so its width, height and handler
        // are ignored.
        lock (syncRoot) {
            if (Instance != null)
              return;

            // Makes SharpDX release its COM objects from finalizers as well, so objects that are
            // never disposed still free their native reference.
            Configuration.EnableReleaseOnFinalizer = true;

            Instance = new DirectXRenderContext(width, height, errorHandler);
        }
    }

    public static void DisposeInstance() {
        lock (syncRoot) {
            // Clearing Instance after disposal lets a later CreateInstance build a fresh context.
            Disposer.RemoveAndDispose(Instance);
            Instance = null;
        }
    }

    public void SetRenderTarget(SharpDX.Direct3D11.RenderTargetView target) {
        renderTargetView = target;
        // Binds only the colour target, which unbinds any depth view; SetDepthTarget must follow
        // if depth testing is needed.
        DeviceContext.OutputMerger.SetTargets(renderTargetView);
    }

    public void SetDepthTarget(SharpDX.Direct3D11.DepthStencilView depthView) {
        depthStencilView = depthView;
        // Reuses the colour view stored by SetRenderTarget, so that call must come first or the
        // colour slot gets whatever view was stored before.
        DeviceContext.OutputMerger.SetTargets(depthView, renderTargetView);
    }

    public void ClearTargets(Color4 color) {
        DeviceContext.ClearRenderTargetView(renderTargetView, color);
        // Depth is reset to 1, the far end of the 0 to 1 viewport range, and stencil to 0; both
        // target views must already be set.
        DeviceContext.ClearDepthStencilView(depthStencilView, DepthStencilClearFlags.Depth | DepthStencilClearFlags.Stencil, 1, 0);
    }

    public void SetViewport(int x, int y, int width, int height) {
        DeviceContext.Rasterizer.SetViewport(new Viewport(x, y, width, height, 0, 1));
        // The singleton's frame constants keep the viewport size in pixels, for example (800, 600,
        // 0, 0) for an 800 by 600 viewport, even when this is called on another object.
        Instance.FrameConstants.ClipScale = new Vector4(width, height, 0, 0);
    }

    /// <summary>
    /// Passing false binds the disabled depth-stencil state.
    /// </summary>
    public void SetDepthEnabled(bool enabled) {
        if (enabled) {
            DeviceContext.OutputMerger.SetDepthStencilState(depthEnabledState);
        } else {
            DeviceContext.OutputMerger.SetDepthStencilState(depthDisabledState);
        }
    }

    void CreateDirect3D9Device() {
        // The first PresentParameters object is replaced a few lines down, so only the second one
        // reaches the device.
        global::SharpDX.Direct3D9.PresentParameters parameters = new SharpDX.Direct3D9.PresentParameters();
        direct3D = new global::SharpDX.Direct3D9.Direct3DEx();

        parameters = new global::SharpDX.Direct3D9.PresentParameters();
        // The desktop window serves as the device window because the device is windowed and only
        // used off-screen here, never presenting to a window of its own.
        parameters.DeviceWindowHandle = GetDesktopWindow();
        parameters.PresentationInterval = global::SharpDX.Direct3D9.PresentInterval.Default;
        parameters.Windowed = true;
        parameters.SwapEffect = global::SharpDX.Direct3D9.SwapEffect.Discard;

        global::SharpDX.Direct3D9.PresentParameters presentParameters = parameters;
        // Adapter 0 with hardware vertex processing; Multithreaded makes the device serialise
        // calls from several threads, and FpuPreserve stops Direct3D 9 from changing the thread's
        // floating-point precision mode.
        Direct3D9Device = new global::SharpDX.Direct3D9.DeviceEx(direct3D, 0, global::SharpDX.Direct3D9.DeviceType.Hardware, IntPtr.Zero, global::SharpDX.Direct3D9.CreateFlags.HardwareVertexProcessing | global::SharpDX.Direct3D9.CreateFlags.Multithreaded | global::SharpDX.Direct3D9.CreateFlags.FpuPreserve, presentParameters);
    }

    void CompileEffect() {
        string profile = null;
        ShaderMacro macro = new ShaderMacro(StringResources.GetString(32986), "");
        profile = StringResources.GetString(32973);

        // Devices at feature level 10.0 or 10.1 compile the effect with a different preprocessor
        // macro in place of the default one, so the shader source can pick a code path for them.
        if (Device.FeatureLevel == SharpDX.Direct3D.FeatureLevel.Level_10_1 || Device.FeatureLevel == SharpDX.Direct3D.FeatureLevel.Level_10_0) {
            macro = new ShaderMacro(StringResources.GetString(33012), "");
        }

        ShaderMacro[] macros = new ShaderMacro[] { macro };
        ShaderFlags shaderFlags = ShaderFlags.EnableBackwardsCompatibility;
        EffectFlags effectFlags = EffectFlags.None;
        Include include = null;
        // The effect source comes from ShaderManager and is compiled with backwards-compatibility
        // flags, then wrapped in an Effect on the same Device.
        ShaderBytecode bytecode = Compile.Compile(SciChart.Drawing.DirectX.Engine2D.Effects.ShaderManager.Instance.GetShaderCode(StringResources.GetString(33005)), profile, shaderFlags, effectFlags, macros, include, StringResources.GetString(32785)).Bytecode;
        Effect = new Effect(Device, bytecode, EffectFlags.None, StringResources.GetString(32999));
    }

    static bool ArraysEqual(double[] first, double[] second)
    {
        // Two nulls count as equal and one null as unequal; elements are compared with exact
        // floating-point inequality, so any NaN makes the arrays unequal.
        if (first == null && second == null)
            return true;

        if (first == null || second == null)
            return false;

        if (first.Length != second.Length)
            return false;

        for (int index = 0; index < first.Length; index++)
            if (first[index] != second[index])
                return false;

        return true;
    }

    public ShaderResourceView GetPaletteTexture(double[] pattern) {
        // A null pattern reuses the one default texture once it exists; every other pattern is
        // searched linearly by content.
        if (pattern == null && defaultPaletteTexture != null)
            return defaultPaletteTexture;

        foreach (double[] key in paletteTextures.Keys)
            if (ArraysEqual(key, pattern))
                return paletteTextures[key];

        // One row of 256 pixels, each 0xFFFFFFFF, which in B8G8R8A8 is opaque white.
        uint[] row = new uint[256];
        for (uint i = 0; i < 256; i++)
            row[i] = 0xFFFFFFFF;

        int textureWidth        = 256;
        int textureHeight    = 1;

        uint[] pixels = null;
        float total = 0;

        // Only patterns with two or more entries become a 256 by 256 texture split into stripes; a
        // null or one-entry pattern gives the plain 256 by 1 white row.
        if (pattern != null && pattern.Length > 1) {
            for (uint i = 0; i < pattern.Length; i++)
                total += (float)pattern[i];

            int[] stops = new int[pattern.Length];

            // Each stop is the running total of the entries scaled to 256 rows; for {3, 1} the
            // total is 4, so the stops are 192 and 256.
            textureHeight = 256;
            uint stopIndex = 0;
            float accumulated = 0;
            float fraction = 0;
            for (uint g = 0; g < pattern.Length; g++) {
                accumulated += (float)pattern[g];

                fraction = accumulated / total;
                stops[stopIndex] = (int) (fraction * textureHeight);
                stopIndex++;
            }

            pixels = new uint[textureWidth * textureHeight];

            bool set = true;
            int stop = 0;

            // Rows start opaque and flip between white and transparent at each stop; for {3, 1},
            // rows 0 to 191 are white and rows 192 to 255 are zero, while the last stop, 256, is
            // never reached.
            for (int x = 0; x < textureHeight; x++) {
                if (x == stops[stop]) {
                    set = !set;
                    stop += 1;
                }

                if (set) {
                    for (uint y = 0; y < textureWidth; y++)
                        pixels[x * textureWidth + y] = row[y];
                } else {
                    for (uint y = 0; y < textureWidth; y++)
                        pixels[x * textureWidth + y] = 0;
                }
            }
        } else {
            pixels = row;
        }

        // The pixel array is wrapped as a readable stream; the row pitch is 256 pixels times 4
        // bytes, or 1024 bytes.
        SharpDX.DataStream dataStream = SharpDX.DataStream.Create<uint>(pixels, true, false);
        DataRectangle rectangle = new DataRectangle(dataStream.DataPointer, textureWidth * 4);

        Texture2DDescription description = new global::SharpDX.Direct3D11.Texture2DDescription();
        description.ArraySize = 1;
        description.BindFlags = global::SharpDX.Direct3D11.BindFlags.ShaderResource;
        description.CpuAccessFlags = 0;
        description.Format = SharpDX.DXGI.Format.B8G8R8A8_UNorm;
        description.Width = textureWidth;
        description.Height = textureHeight;
        description.MipLevels = 1;
        description.SampleDescription.Count = 1;
        description.SampleDescription.Quality = 0;
        description.Usage = ResourceUsage.Default;
        description.OptionFlags = 0;

        global::SharpDX.Direct3D11.Texture2D texture = new global::SharpDX.Direct3D11.Texture2D(Device, description, new DataRectangle[] { rectangle });
        // The texture is kept in the textures list, while the cache holds only its view.
        textures.Add(texture);
        ShaderResourceView view = new ShaderResourceView(Instance.Device, texture);

        // A null pattern's view becomes the default texture, and any other pattern's view is
        // cached under the caller's array.
        if (pattern != null) {
            paletteTextures.Add(pattern, view);
        } else {
            defaultPaletteTexture = view;
        }

        return view;
    }

    void DisposeResources() {
        SciChart.Drawing.DirectX.Common.Disposer.RemoveAndDispose(Device);
        SciChart.Drawing.DirectX.Common.Disposer.RemoveAndDispose(SwapChain);
        SciChart.Drawing.DirectX.Common.Disposer.RemoveAndDispose(Factory);
        SciChart.Drawing.DirectX.Common.Disposer.RemoveAndDispose(Adapter);
        SciChart.Drawing.DirectX.Common.Disposer.RemoveAndDispose(Output);
        SciChart.Drawing.DirectX.Common.Disposer.RemoveAndDispose(Effect);
        SciChart.Drawing.DirectX.Common.Disposer.RemoveAndDispose(depthDisabledState);
        SciChart.Drawing.DirectX.Common.Disposer.RemoveAndDispose(StrokePass);
        SciChart.Drawing.DirectX.Common.Disposer.RemoveAndDispose(ColoredSpritePass);
        SciChart.Drawing.DirectX.Common.Disposer.RemoveAndDispose(SpritePass);
        SciChart.Drawing.DirectX.Common.Disposer.RemoveAndDispose(FrameQuery);
        SciChart.Drawing.DirectX.Common.Disposer.RemoveAndDispose(LinePass);
        SciChart.Drawing.DirectX.Common.Disposer.RemoveAndDispose(PrimitivePass);
        SciChart.Drawing.DirectX.Common.Disposer.RemoveAndDispose(EllipsePass);
        SciChart.Drawing.DirectX.Common.Disposer.RemoveAndDispose(PixelColumnPass);
        SciChart.Drawing.DirectX.Common.Disposer.RemoveAndDispose(disabledRasterizerState);
        SciChart.Drawing.DirectX.Common.Disposer.RemoveAndDispose(enabledRasterizerState);
        SciChart.Drawing.DirectX.Common.Disposer.RemoveAndDispose(renderTargetView);
        SciChart.Drawing.DirectX.Common.Disposer.RemoveAndDispose(depthEnabledState);
        SciChart.Drawing.DirectX.Common.Disposer.RemoveAndDispose(depthStencilView);
        SciChart.Drawing.DirectX.Common.Disposer.RemoveAndDispose(FrameConstantBuffer);
        SciChart.Drawing.DirectX.Common.Disposer.RemoveAndDispose(Direct3D9Device);
        SciChart.Drawing.DirectX.Common.Disposer.RemoveAndDispose(direct3D);
        SciChart.Drawing.DirectX.Common.Disposer.RemoveAndDispose(Direct3D9Texture);

        if (Direct3D9Device != null)
            if (!Direct3D9Device.IsDisposed)
                Direct3D9Device.Dispose();

        if (Direct3D9Device != null && !Direct3D9Device.IsDisposed)
            Direct3D9Device.Dispose();

        // The window handle stored in windowHandle is destroyed after the Direct3D objects have
        // been released.
        DestroyWindow(this.windowHandle);
    }

    /// <summary>
    /// Ending FrameQuery and then polling it until its data is available is used as the point to
    /// wait for the GPU to reach this spot in the command stream.
    /// </summary>
    public void WaitForQuery() {
        // Ends the query on the immediate context and spins without sleeping until the GPU reports
        // it done, so the calling thread is blocked and keeps a core busy until then.
        SharpDX.Direct3D11.DeviceContext context = Device.ImmediateContext;
        context.End(FrameQuery);

        while (!context.IsDataAvailable(FrameQuery)) {
        }
    }

    public void SetRasterizerState(bool enabled) {
        // Picks between the two rasterizer states made at initialisation and sets it on the
        // immediate context.
        Device.ImmediateContext.Rasterizer.State = !enabled ? disabledRasterizerState : enabledRasterizerState;
    }

    public LoadState GetRenderState() {
        // Returns the stored loadState unchanged.
        return loadState;
    }

    private static readonly object syncRoot = new object();

    /// <summary>
    /// These window style and show-command values are the Win32 constants of the same meaning, used
    /// with the user32 imports below.
    /// </summary>
    internal const int WsChild = 0x40000000;
    internal const int WsVisible = 0x10000000;
    internal const int ShowNormal = 1;
    internal const int ShowMinimized = 2;
    internal const int ShowHidden = 0;
    internal const int ShowActive = 1;
    internal const int WsVerticalScroll = 2097152;  // 0x200000
    internal const int WsBorder = 8388608; // 0x800000
    internal const int LowNibbleMask = 15;

    /// <summary>
    /// Direct user32 imports; GetDesktopWindow supplies the Direct3D 9 device window, and
    /// DestroyWindow releases windowHandle in DisposeResources.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetDesktopWindow")]
    static extern IntPtr GetDesktopWindow();
    [DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "CreateWindowEx")]
    internal static extern IntPtr CreateWindowEx(int exStyle, String className, String windowName, int style, int x, int y, int width, int height, IntPtr parent, IntPtr menu, IntPtr instance, [MarshalAs(UnmanagedType.AsAny)] Object param);
    [DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "DestroyWindow")]
    internal static extern bool DestroyWindow(IntPtr handle);
    [DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "MoveWindow")]
    internal static extern bool MoveWindow(IntPtr handle, int x, int y, int width, int height, bool repaint);
    [DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "UpdateWindow")]
    internal static extern bool UpdateWindow(IntPtr handle);
    [DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "GetActiveWindow")]
    internal static extern IntPtr GetActiveWindow();
    [DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "ShowWindow")]
    internal static extern bool ShowWindow(IntPtr handle, int command);
    /// <summary>
    /// View for null patterns, set the first time GetPaletteTexture is called with null.
    /// </summary>
    private ShaderResourceView defaultPaletteTexture;

    /// <summary>
    /// The image is round-tripped through PNG into a BitmapImage decoded at its pixel size and
    /// converted to Bgra32 to match the B8G8R8A8 texture layout. CacheOption OnLoad makes it read
    /// the whole stream before the using block disposes it.
    /// </summary>
    public static Texture2D CreateTextureFromBitmap(BitmapSource source) {
        // Uses Instance.Device, so CreateInstance must have completed before this is called.
        Texture2D rectangleTexture = null;

        using (MemoryStream stream = new MemoryStream()) {
            PngBitmapEncoder encoder = new PngBitmapEncoder();

            int width = source.PixelWidth;
            int height = source.PixelHeight;

            BitmapSource frameImage = source;
            BitmapFrame frame = BitmapFrame.Create(frameImage);

            encoder.Frames.Add(frame);
            // Rewinding to the start lets the BitmapImage decode the PNG just written.
            encoder.Save(stream);
            stream.Position = 0;

            BitmapImage bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.StreamSource = stream;
            bitmap.DecodePixelWidth = width;
            bitmap.DecodePixelHeight = height;
            bitmap.EndInit();
            FormatConvertedBitmap converted = new FormatConvertedBitmap(bitmap, PixelFormats.Bgra32, null, 0);

            global::SharpDX.Direct3D11.Texture2DDescription description = new global::SharpDX.Direct3D11.Texture2DDescription();
            description.ArraySize = 1;
            description.BindFlags = global::SharpDX.Direct3D11.BindFlags.ShaderResource;
            description.CpuAccessFlags = 0;
            description.Format = global::SharpDX.DXGI.Format.B8G8R8A8_UNorm;
            description.Width = width;
            description.Height = height;
            description.MipLevels = 1;
            description.SampleDescription.Count = 1;
            description.SampleDescription.Quality = 0;
            description.Usage = ResourceUsage.Default;
            description.OptionFlags = 0;

            // Four bytes per Bgra32 pixel; a 100 by 50 bitmap needs 20000 bytes with a stride of
            // 400.
            int byteCount = width * height * 4;
            IntPtr pixels = Marshal.AllocHGlobal(byteCount);

            int stride = width * 4;
            // Int32Rect.Empty copies the whole image into the unmanaged buffer, row by row at the
            // given stride.
            converted.CopyPixels(Int32Rect.Empty, pixels, byteCount, stride);

            DataRectangle dataRectangle = new DataRectangle(pixels, description.Width * 4);
            
            rectangleTexture = new global::SharpDX.Direct3D11.Texture2D(Instance.Device, description, new DataRectangle[] { dataRectangle });

            // The buffer can be freed right after the texture is created, because Direct3D 11
            // copies initial data when it creates the resource.
            Marshal.FreeHGlobal(pixels);
        }

        return rectangleTexture;
    }

    static int NextPowerOfTwo(int value) {
        // Rounds up to a power of two by spreading the highest set bit of value minus one into
        // every lower bit and then adding one: 100 becomes 99, spreads to 127 and gives 128, while
        // 64 becomes 63 and gives 64 again; 0 gives 0.
        value--;
        value |= value >> 1;
        value |= value >> 2;
        value |= value >> 4;
        value |= value >> 8;
        value |= value >> 16;
        value++;

        return value;
    }

    /// <summary>
    /// Thrown by the constructor, wrapping the InitializeDevice exception, when no error handler
    /// was supplied.
    /// </summary>
    public class DirectXException : Exception {
        public DirectXException(string message, Exception innerException) : base(message, innerException) {}
    }
}
