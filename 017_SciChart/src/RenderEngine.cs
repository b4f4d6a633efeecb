/*
 * Manages one native 2D rendering engine per process. It loads the native libraries, starts the
 * engine on a long-running task, hands out render surfaces and tears the engine down when no
 * surface is retained. Surfaces are counted in retainCount and kept in SmartReference lists, so
 * that a re-initialisation can release and recreate their targets. Each frame must call
 * BeginRender and then EndRender on one thread, because BeginRender takes the _locker monitor and
 * EndRender releases it. The stub instance from GetOrCreateInstance skips every native call and
 * only records settings, while Instance builds the native-backed engine.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using SciChart.Charting2D.Interop;
using SciChart.Core.Extensions;
using SciChart.Data.Interop;
using SciChart.Data.Numerics.PointResamplers;
using SciChart.Drawing.VisualXcceleratorRasterizer;

class RenderEngine
{
    private readonly bool _isXamlMode;
    private Boolean _isTwisterInited;
    /// <summary>
    /// EndRender waits for the GPU while the completed-frame count is at most this value. Since the
    /// count restarts at 0 on each init, counts 0 through 8 stall, so the first nine frames after
    /// an init wait for the GPU.
    /// </summary>
    private const uint StalledRenderAttempts = 8;
    /// <summary>
    /// When set, every frame waits for the GPU whatever the frame count.
    /// </summary>
    private bool _alwaysStallGpu;

    internal bool AlwaysStallGpu
    {
        get { return _alwaysStallGpu; }
        set { _alwaysStallGpu = value; }
    }

    internal bool IsEnabled
    {
        get { return _isEnabled; }
        // A change re-checks teardown. Enabling with no retained surfaces destroys an initialised
        // engine, while disabling keeps it alive because DestroyTwisterIfNeeded requires
        // IsEnabled.
        set
        {
            if (_isEnabled != value)
            {
                _isEnabled = value;
                DestroyTwisterIfNeeded();
            }
        }
    }

    private bool _isEnabled = true;

    /// <summary>
    /// The stub instance is held apart from LAZY_INSTANCE. GetOrCreateInstance builds it on demand,
    /// and ResetInstance drops it so the next call builds a fresh stub.
    /// </summary>
    private static RenderEngine _instance;
    private static readonly Lazy<RenderEngine> LAZY_INSTANCE;
    /// <summary>
    /// Serialises starting or joining init tasks, separately from the frame lock.
    /// </summary>
    private static readonly object _initLocker;
    /// <summary>
    /// Guards engine state. It is also held for a whole frame, from BeginRender to EndRender.
    /// </summary>
    private static readonly object _locker;

    /// <summary>
    /// Returns the full screen anti aliasing mode
    /// </summary>
    internal FullScreenAntiAliasingMode AntiAliasingMode => _fullScreenAntiAliasingMode;

    internal bool IsStub
    {
        // True only for the instance built by GetOrCreateInstance, which never loads or calls
        // native code.
        get { return _isXamlMode; }
    }

    /// <summary>
    /// Gets whether Twister is initialised (either DX9 or DX11) and can be used
    /// </summary>
    internal bool IsInitialized
    {
        get
        {
            lock (_locker)
            {
                return _isTwisterInited;    
            }
        }
    }

    /// <summary>
    /// Gets whether Twister is using DirectX9c or not
    /// </summary>
    internal bool IsDirectX9cMode
    {
        get
        {
            lock (_locker)
            {
                return _isDx9;
            }    
        }    
    }

    /// <summary>
    /// Returns the number of times twister has initialized successfully
    /// </summary>
    internal uint? InitVersion 
    { 
        get
        {
            lock (_locker)
            {
                // The count only grows, once per successful init, so comparing two readings shows
                // whether the engine was rebuilt. It reads null while the engine is not
                // initialised.
                return _isTwisterInited ? rendererRefCount : (uint?)null;    
            }
        } 
    } 

    internal static RenderEngine Instance
    {
        get { return LAZY_INSTANCE.Value; }
    }

    internal static RenderEngine GetOrCreateInstance()
    {
        if (_instance == null)
        {
            _instance = new RenderEngine(true);
        }

        return _instance;
    }    
    
    internal static void ResetInstance()
    {
        _instance = null;
    }

    static RenderEngine()
    {
        // The native-backed instance is built once, on first Instance access; the true flag makes
        // concurrent first accesses share a single construction.
        LAZY_INSTANCE = new Lazy<RenderEngine>(() => new RenderEngine(false), true);
        _initLocker = new object();
        _locker = new object();
    }

    private FullScreenAntiAliasingMode _fullScreenAntiAliasingMode = FullScreenAntiAliasingMode.None;

    private readonly List<SmartReference<RenderSurfaceBase2>> _seriesReferences = new List<SmartReference<RenderSurfaceBase2>>();
    private readonly List<SmartReference<IDisposable>> _surfaceReferences = new List<SmartReference<IDisposable>>();

    /// <summary>
    /// Native libraries are loaded only for the non-stub instance.
    /// </summary>
    private RenderEngine(bool isXamlMode)
    {
        _isXamlMode = isXamlMode;
        
        if (!_isXamlMode)
        {
            Charting2DNativeDllsLoader.InitNativeLibs();
        }
    }

    /// <summary>
    /// Apply settings from renderSettings object
    /// </summary>
    private void ApplyTwisterSettings(VxRenderSettings renderSettings)
    {
        var options = RenderDiagnostics.Options;
        // A null Options object counts as not using XAML settings.
        var useXamlSettings = options != null && options.UseXamlSettings;
        var settings = VxRenderSettings.Combine(renderSettings, useXamlSettings);

        // The previous native settings object is disposed before the field is overwritten, since
        // it would be unreachable for disposal afterwards.
        Settings2D.SafeDispose();

        Settings2D = new BRATETORSettings2D
        {
            m_MemoryConfig =
            {
                m_uiMaxBandsBufferSize = settings.MaxBandsBufferSize,
                m_uiMaxLinesBufferSize = settings.MaxLinesBufferSize,
                m_uiMaxSpritesBufferSize = settings.MaxSpritesBufferSize,
                m_uiMaxCandlesBufferSize = settings.MaxCandlesBufferSize,
                m_uiMaxColumnsBufferSize = settings.MaxColumnsBufferSize,
                m_uiMaxEllipsesBufferSize = settings.MaxEllipsesBufferSize,
                m_uiMaxRectsBufferSize = settings.MaxRectsBufferSize,
            },
            m_bMemoryLimitsEnabled = settings.MemoryLimitsIsEnabled
        };
        
        _fullScreenAntiAliasingMode = settings.FullScreenAntiAliasingMode;
        // DX9 is chosen when it is requested or when DirectX use is disabled in the options. For
        // example, a DirectX11 request with IsUseDirectXEnabled false still gives _isDx9 true.
        _isDx9 = settings.DirectXMode == DirectXMode.DirectX9c || !RenderDiagnostics.Options.IsUseDirectXEnabled;
    }

    /// <summary>
    /// Is the twister Rendering engine initialised for DirectX9?
    /// </summary>
    private bool _isDx9;

    /// <summary>
    /// Teardown ends any open frame first, then disposes the pipeline and settings, unregisters the
    /// fatal-error bridge, frees resampler buffers and destroys the native context singleton, with
    /// engine shutdown last. Dead references are pruned even for the stub, and _isTwisterInited is
    /// cleared in every case.
    /// </summary>
    private void DestroyTwisterInstance()
    {
        lock (_locker)
        {
            _seriesReferences.RemoveAll(x => !x.IsAlive);
            _surfaceReferences.RemoveAll(x => !x.IsAlive);

            if (_isTwisterInited && _isXamlMode == false)
            {
                if (_isFrameInProgress)
                {
                    _renderContext?.End();
                }

                _renderContext.SafeDispose();

                _renderContext = null;

                Settings2D.SafeDispose();

                Settings2D = null;

                ExceptionThrower.UnregisterExceptionThrower();

                ExtremeResamplersBuffers.ReleaseMemory();

                BRATETORRenderContext.DestroySingleton();

                SCRTWPFInterop.TwisterEngineShutdown();
            }

            _isTwisterInited = false;
        }
    }

    private volatile int retainCount = 0;
    private BRATETOR2DRenderingPipeline _renderContext;
    private BRATETORSettings2D Settings2D;
    private Task _initTask;

    private uint rendererRefCount;

    /// <summary>
    /// Turns native fatal errors into managed exceptions: the native engine calls FatalError, which
    /// throws with the native text. The static singleton keeps one registration, so repeated
    /// Register calls do nothing until Unregister.
    /// </summary>
    private class ExceptionThrower : SELLAVEXExcpetionThrowerInterface
    {
        private static ExceptionThrower singleton;

        public override void FatalError(string errorText)
        {
            throw new Exception(errorText);
        }

        public static void RegisterExceptionThrower()
        {
            if (singleton == null)
            {
                singleton = new ExceptionThrower();
                BrateZaEngine2D.SELLAVEXRegisterExceptionThrower(singleton);
            }
        }

        public static void UnregisterExceptionThrower()
        {
            if (singleton != null)
            {
                BrateZaEngine2D.SELLAVEXUnregisterExceptionThrower(singleton);
                singleton.Dispose();
                singleton = null;
            }
        }
    }

    /// <summary>
    /// True between a successful BeginRender and its EndRender. It also marks that the current
    /// thread holds _locker.
    /// </summary>
    private bool _needBeginNextRender;

    internal BRATETORRenderContext BeginRender(RenderSurfaceBase2 winPixelCanvas)
    {
        // The lock taken here is held across the whole frame and released in EndRender's finally
        // block (or here when the begin fails), so every successful BeginRender must be paired
        // with an EndRender on the same thread or the engine stays locked.
        Monitor.Enter(_locker);

        // A second BeginRender before EndRender is rejected, releasing the lock it took; the flag
        // is set before any work so EndRender knows a lock is held and must be released.
        if (_needBeginNextRender)
        {
            Monitor.Exit(_locker);
            throw new InvalidOperationException(ResourceStore.GetString(22598));
        }
        _needBeginNextRender = true;

        // Stays null when the engine is not initialised or is the stub; EndRender returns early in
        // both cases but still releases the lock.
        BRATETORRenderContext renderer = null;

        if (_isTwisterInited)
        {
            if (_isXamlMode == false)
            {
                try
                {
                    winPixelCanvas.UpdateTarget();
                    _renderContext.Begin();
                    _isFrameInProgress = true;
                    renderer = BRATETORRenderContext.GetInstance(Settings2D);
                    // The viewport spans the whole canvas in pixels; an 800x600 canvas gives (0,
                    // 0, 800, 600).
                    renderer.SetViewport(0, 0, winPixelCanvas.PixelWidth, winPixelCanvas.PixelHeight);
                    renderer.OnFrameBegin();
                }
                catch (Exception ex)
                {
                    // On a failed begin the flag is cleared and the monitor taken above is
                    // released below, as the caller's EndRender returns early on the cleared flag.
                    _needBeginNextRender = false;
                    
                    if (_isFrameInProgress) // call End only if call Begin was successfull
                    {
                        _renderContext?.End();
                        _isFrameInProgress = false;
                    }
                    
                    Monitor.Exit(_locker);
                    throw new InvalidOperationException(ResourceStore.GetString(22551), ex);
                }
            }
        }

        return renderer;
    }

    /// <summary>
    /// Counts frames released by EndRender and is reset to zero by each successful init; it drives
    /// the GPU stall for early frames.
    /// </summary>
    private uint _renderAttemptCount = 0;
    /// <summary>
    /// True between the pipeline's Begin and End, so teardown and error paths know whether End is
    /// owed.
    /// </summary>
    private Boolean _isFrameInProgress = false;

    internal void EndRender(RenderSurfaceBase2 winPixelCanvas, BRATETORRenderContext renderer)
    {
        try
        {
            // The early return still runs the finally block, which exits the monitor only when
            // _needBeginNextRender is set. An EndRender after a failed BeginRender therefore never
            // exits a monitor it does not hold.
            if (!_isTwisterInited || !_needBeginNextRender || _isXamlMode)
            {
                return;
            }

            // The pipeline frame is closed before the drawing callbacks run.
            if (_isFrameInProgress)
            {
                _renderContext?.End();
                _isFrameInProgress = false;
            }

            // After a lost device the engine is rebuilt synchronously before drawing; the init
            // task takes the frame lock on another thread, so it is let go while waiting.
            if (SCRTWPFInterop.IsDeviceLost())
            {
                Monitor.Exit(_locker);
                try
                {
                    InitializeAsync().Wait();
                }
                finally
                {
                    Monitor.Enter(_locker);
                }
            }

            // A closed canvas skips drawing and presentation, but the renderer is still disposed
            // below.
            if (winPixelCanvas.IsOpen)
            {
                winPixelCanvas.BindTarget();
                BRATETOR2DCallbacks callbacks = BRATETOR2DCallbacks.GetCallBacks();
                try
                {
                    if (callbacks != null)
                    {
                        callbacks.SetDrawFps(true);
                        // A fixed 0.033-second step, about one frame at 30 fps (1/30), is passed
                        // as the update interval.
                        callbacks.OnUpdate(0.033f);
                        callbacks.OnDrawFrame();
                    }
                }
                finally
                {
                    // The callbacks object is disposed even when drawing throws.
                    if (callbacks != null)
                    {
                        callbacks.Dispose();
                    }
                }

                // With AlwaysStallGpu false, frame counts 0 to 8 stall and count 9 onward does
                // not.
                if (AlwaysStallGpu || _renderAttemptCount <= StalledRenderAttempts)
                {
                    SCRTWPFInterop.StallUntilGPUIsIdle();
                }

                winPixelCanvas.ExecuteRender();
            }

            renderer.SafeDispose();
        }
        catch (Exception ex)
        {
            // Any failure during the frame is wrapped, so callers see one exception type from
            // EndRender.
            throw new InvalidOperationException(ResourceStore.GetString(22951), ex);
        }
        finally
        {
            _isFrameInProgress = false;
            if (_needBeginNextRender)
            {
                // Only frames that actually held the lock are counted and released here.
                _renderAttemptCount++;
                _needBeginNextRender = false;
                Monitor.Exit(_locker);
            }
        }
    }

    internal RenderSurfaceBase2 CreateRenderer()
    {
        return DoRetainRenderableSeries(false);
    }

    internal RenderSurfaceBase2 CreateAlternateRenderer()
    {
        return DoRetainRenderableSeries(true);
    }

    /// <summary>
    /// The stub gets an EmptyRenderSurface; otherwise the result is an ImageRenderTarget, or a
    /// SurfaceRenderer when useSurfaceRenderer is set. Each surface is recorded for target
    /// recreation on re-init and raises retainCount, which keeps the engine alive until a matching
    /// RemoveRenderer.
    /// </summary>
    private RenderSurfaceBase2 DoRetainRenderableSeries(bool useSurfaceRenderer)
    {
        RenderSurfaceBase2 renderableSeries;
        lock (_locker)
        {
            RenderSurfaceBase2 rs;
            if (_isXamlMode)
            {
                rs = new EmptyRenderSurface();
            }
            else
            {
                if (!useSurfaceRenderer)
                {
                    rs = new ImageRenderTarget();
                }
                else
                {
                    rs = new SurfaceRenderer();
                }
            }

            _seriesReferences.Add(new SmartReference<RenderSurfaceBase2>(rs));

            Interlocked.Increment(ref retainCount);

            renderableSeries = rs;
        }
        return renderableSeries;
    }

    /// <summary>
    /// A null argument returns without touching the count. Each other call decrements retainCount
    /// once, so calls must match creations one to one. When the count reaches zero and
    /// destroyTwisterIfNeeded is true, the engine is torn down.
    /// </summary>
    internal void RemoveRenderer(RenderSurfaceBase2 renderableSeries, Boolean destroyTwisterIfNeeded = true)
    {
        lock (_locker)
        {
            if (renderableSeries == null)
            {
                return;
            }

            renderableSeries.SafeDispose();

            _seriesReferences.RemoveWhere(r => r.Target == renderableSeries);

            Interlocked.Decrement(ref retainCount);

            if (destroyTwisterIfNeeded == true)
            {
                DestroyTwisterIfNeeded();
            }
        }
    }

    private void DestroyTwisterIfNeeded()
    {
        // Teardown happens only when the engine is enabled, no surface is retained and the engine
        // is initialised.
        if (IsEnabled && (retainCount <= 0))
        {
            if (_isTwisterInited)
            {
                DestroyTwisterInstance();
            }
        }
    }

    /// <summary>
    /// Tracked disposables are disposed by DoInitInternal only when init fails. Dead entries are
    /// pruned before each add, so the list does not keep collected objects.
    /// </summary>
    internal void TrackDisposable(IDisposable disposable)
    {
        _surfaceReferences.RemoveAll(x => !x.IsAlive);
        _surfaceReferences.Add(new SmartReference<IDisposable>(disposable, true));
    }

    /// <summary>
    /// A running init task is reused, so overlapping requests share one init, and a later call's
    /// renderSettings are not applied to it. Under _locker, the task has existing surfaces release
    /// their targets, destroys the old engine, builds the new one and recreates targets. One
    /// Begin/End pair then runs on the fresh pipeline.
    /// </summary>
    private Task DoInit(VxRenderSettings renderSettings = null)
    {
        if (_initTask == null || _initTask.IsCompleted)
        {
            _initTask = Task.Factory.StartNew(() =>
            {
                lock (_locker)
                {
                    if (_isTwisterInited)
                    {
                        _seriesReferences.ForEachDo(x => x.Target?.ReleaseTarget());
                        DestroyTwisterInstance();
                    }

                    DoInitInternal(renderSettings);

                    if (_isTwisterInited)
                    {
                        _seriesReferences.ForEachDo(x => x.Target?.CreateTarget());

                        if (!_isXamlMode)
                        {
                            _renderContext = new BRATETOR2DRenderingPipeline();
                            _renderContext.Begin();
                            _renderContext.End();
                        }
                    }
                }
            }, TaskCreationOptions.LongRunning);
        }

        return _initTask;
    }

    internal Task StartRenderTaskIfReady()
    {
        lock (_initLocker)
        {
            // Returns a completed task when the engine is already initialised; otherwise it starts
            // or joins an init with default settings.
            return IsInitialized ? Task.CompletedTask : DoInit();
        }
    }

    internal Task InitializeAsync(VxRenderSettings renderSettings = null)
    {
        lock (_initLocker)
        {
            return DoInit(renderSettings);
        }
    }

    private void DoInitInternal(VxRenderSettings renderSettings = null)
    {
        if (_isXamlMode)
        {
            rendererRefCount++;
            // The stub records only the requested modes, and null settings give no anti-aliasing
            // and not DX9.
            _fullScreenAntiAliasingMode = renderSettings?.FullScreenAntiAliasingMode ?? FullScreenAntiAliasingMode.None;
            _isDx9 = renderSettings?.DirectXMode == DirectXMode.DirectX9c;
        }
        else
        {
            // stage holds the step being attempted, so a failure message ends with where init
            // stopped.
            string stage = ResourceStore.GetString(22903);
            try
            {
                if (RenderDiagnostics.IsTraceEnabled)
                {
                    Trace.WriteLine(ResourceStore.GetString(22855));
                    // These traces run before ApplyTwisterSettings, so they report the previous
                    // init's values, or the defaults on first init.
                    Trace.WriteLine(string.Format(ResourceStore.GetString(22800), _isDx9));
                    Trace.WriteLine(string.Format(ResourceStore.GetString(23271), _fullScreenAntiAliasingMode));
                }

                ExceptionThrower.RegisterExceptionThrower();
                stage = ResourceStore.GetString(23214);
                ApplyTwisterSettings(renderSettings);
                stage = ResourceStore.GetString(23294);
                // The engine starts with the vsync option, the anti-aliasing mode's numeric value
                // and the DX9 choice set by ApplyTwisterSettings just above, so that call must
                // come first.
                if (!SCRTWPFInterop.TwisterInitEngine(RenderDiagnostics.Options.Vsync, (uint)_fullScreenAntiAliasingMode, _isDx9, ResourceStore.GetString(23262)))
                {
                    throw new Exception(stage);
                }

                stage = ResourceStore.GetString(23190);
                if (BRATETOR2DCallbacks.GetCallBacks() == null)
                {
                    throw new InvalidOperationException(ResourceStore.GetString(23115));
                }

                if (RenderDiagnostics.IsTraceEnabled)
                {
                    Trace.WriteLine(ResourceStore.GetString(23088));
                }

                rendererRefCount++;
            }
            catch (Exception ex)
            {
                // On failure every tracked surface and disposable is disposed and the native
                // engine is shut down. The throw skips setting _isTwisterInited, so the engine
                // stays marked uninitialised and a later init starts from scratch.
                _seriesReferences.ForEachDo(x => x.Target.SafeDispose());
                _surfaceReferences.ForEachDo(x => x.Target.SafeDispose());

                // force releasing of TWISTER instance
                if (!_isXamlMode)
                {
                    Settings2D.SafeDispose();
                    ExceptionThrower.UnregisterExceptionThrower();
                    SCRTWPFInterop.TwisterEngineShutdown();
                }

                if (RenderDiagnostics.IsTraceEnabled)
                {
                    Trace.WriteLine(ResourceStore.GetString(23060));
                }

                // A missing native DLL gets its own message; any other failure gets a general
                // message with the stage appended.
                throw new Exception(ex is System.DllNotFoundException ? ResourceStore.GetString(23478) : ResourceStore.GetString(23494) + stage, ex);
            }
        }

        // Both paths reach this point. Resetting the frame count makes the next nine frames stall
        // the GPU again.
        _isTwisterInited = true;
        _renderAttemptCount = 0;
    }
}
