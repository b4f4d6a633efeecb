namespace SciChart.Charting
{
    using SciChart.Charting.Visuals;
    using SciChart.Data.Interop;
    using SciChart.Drawing.Common;
    using SciChart.Drawing.HighQualityRasterizer;
    using SciChart.Drawing.VisualXcceleratorRasterizer;
    using System;
    using System.Threading.Tasks;
    using System.Windows;

    /// <summary>
    /// Exposes properties and public methods on the VisualXcceleratorEngine.
    /// </summary>
    public static class VisualXcceleratorEngine
    {
        /// <summary>
        /// Backing field for the obsolete UseAlternativeFillSource property. Nothing shown here
        /// reads it besides that property.
        /// </summary>
        private static bool useAlternativeFillSource = true;
        /// <summary>
        /// Backing field for IsEnabledByDefault. It is separate from the IsEnabled attached
        /// property, whose own default is fixed at true in its metadata.
        /// </summary>
        private static bool isEnabledByDefault = true;

        /// <summary>
        /// The dependency property for VisualXcceleratorEngine. If this property is attached to <see cref="SciChartSurface"/> with the value set to true, the 
        /// SciChartSurface will be created as a <see cref="VisualXcceleratorRenderSurface"/>
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.RegisterAttached(
            "IsEnabled",
            typeof(bool),
            typeof(VisualXcceleratorEngine),
            new PropertyMetadata(true, OnEngineSettingChanged));

        /// <summary>
        /// The dependency property for VisualXcceleratorEngine. If this property is attached to a <see cref="SciChartSurface"/>, the 
        /// PreferredRenderSurface will not crash the application and will downgrade to <see cref="SoftwareRenderSurface"/> or <see cref="HighQualityRenderSurface"/> instead
        /// </summary>
        public static readonly DependencyProperty DowngradeWithoutExceptionProperty = DependencyProperty.RegisterAttached(
            "DowngradeWithoutException",
            typeof(bool),
            typeof(VisualXcceleratorEngine),
            new PropertyMetadata(true, OnEngineSettingChanged));

        /// <summary>
        /// The dependency property for VisualXcceleratorEngine. If this property is attached to a <see cref="SciChartSurface"/>, the 
        /// PreferredRenderSurface will fallback to the specified type if PreferredRenderSurfaceType is not supported (e.g. if supportchecks fail)
        /// </summary>
        public static readonly DependencyProperty FallbackTypeProperty = DependencyProperty.RegisterAttached(
            "FallbackType",
            typeof(Type),
            typeof(VisualXcceleratorEngine),
            new PropertyMetadata(typeof(HighQualityRenderSurface), OnEngineSettingChanged), 
            IsValidFallbackType);

        /// <summary>
        /// The dependency property for VisualXcceleratorEngine. If this property is attached to <see cref="SciChartSurface"/> with the value set to false, the 
        /// SciChartSurface will prefer to blacklist BAD gpus and revert to DirectX9. (VxEngine v3.1 and above prefers to use the Gpu)
        /// </summary>
        public static readonly DependencyProperty AvoidBlacklistedGpuProperty = DependencyProperty.RegisterAttached(
            "AvoidBlacklistedGpu",
            typeof(bool),
            typeof(VisualXcceleratorEngine),
            new PropertyMetadata(true, OnEngineSettingChanged));

        /// <summary>
        /// The dependency property for VisualXcceleratorEngine. If this property is attached to <see cref="SciChartSurface"/> with the value set to true, the 
        /// SciChartSurface will switch to impossibly fast rendering, at risk of graphical corruption. Use at your own peril!
        /// </summary>
        public static readonly DependencyProperty EnableImpossibleModeProperty = DependencyProperty.RegisterAttached(
            "EnableImpossibleMode",
            typeof(bool),
            typeof(VisualXcceleratorEngine),
            new PropertyMetadata(false));

        /// <summary>
        /// Initializes the VisualXcceleratorEngine. Called once by the runtime in static constructors
        /// </summary>
        static VisualXcceleratorEngine()
        {
            // Runs before any static member of this class is used, so the native libraries are
            // loaded before the engine host or the GPU detection is touched through this class.
            Charting2DNativeDllsLoader.InitNativeLibs();
        }

        /// <summary>
        /// Restarts the engine with the provided RenderSettings. This will stop all existing engine processes for render surfaces registered with the SharedEngine
        /// </summary>
        /// <param name="renderSettings"></param>
        public static void RestartEngine(VxRenderSettings renderSettings = null)
        {
            // Blocks the calling thread until the restart finishes. If this is called on the UI
            // thread and the restart needs that thread to continue, the call can hang, so
            // RestartEngineAsync is the choice from UI code. A failure surfaces wrapped in an
            // AggregateException rather than as the original exception.
            RenderEngine.Instance.InitializeAsync(renderSettings).Wait();
        }

        /// <summary>
        /// Restarts the engine with the provided RenderSettings asynchronously. This will stop all existing engine processes for render surfaces registered with the SharedEngine
        /// </summary> 
        /// <param name="renderSettings"></param>
        /// <returns></returns>
        public static Task RestartEngineAsync(VxRenderSettings renderSettings = null)
        {
            // Returns the host's task as it is, so faults are seen by whoever awaits it. A null
            // renderSettings is passed straight through to the host.
            return RenderEngine.Instance.InitializeAsync(renderSettings);
        }

        /// <summary>
        /// Gets of sets whether the auto-shutdown process is engaged. If True, when all render surfaces are closed, the SciChartVisualXceleratorEngine process will be closed down.
        /// </summary>
        public static bool UseAutoShutdown
        {
            // Pure pass-through to the shared host, so the setting is process-wide and not tied to
            // any surface.
            get { return RenderEngine.Instance.IsEnabled; }
            set { RenderEngine.Instance.IsEnabled = value; }
        }

        /// <summary>
        /// Gets a Boolean value indicating whether the VisualXcceleratorEngine is using DirectX 9. Returns False if using DirectX 11.1
        /// </summary>
        public static bool IsUsingD3D9 => RenderEngine.Instance.IsDirectX9cMode;

        /// <summary>
        /// Gets a value indicating the current FullScreenAntiAliasingMode in use. Full-screen anti-aliasing is a special mode which can be set on the VxEngine if
        /// the device supports it. Otherwise this value will be None
        /// </summary>
        public static FullScreenAntiAliasingMode AntiAliasingMode => RenderEngine.Instance.AntiAliasingMode;

        /// <summary>
        /// Gets the current version of DirectX in use;
        /// </summary>
        public static DirectXMode DirectXMode => RenderEngine.Instance.IsDirectX9cMode ? DirectXMode.DirectX9c : DirectXMode.DirectX11;

        /// <summary>
        /// Gets a Boolean value indicating whether the VisualXcceleratorEngine process is currently active 
        /// </summary>
        public static bool IsRunning => RenderEngine.Instance.IsInitialized;

        /// <summary>
        /// Returns True if the VisualXcceleratorEngine is in test mode
        /// </summary>
        public static bool IsInTestMode => RenderEngine.Instance.IsStub;

        /// <summary>
        /// Marked as a warning rather than an error, so existing callers still compile. The value
        /// is only stored here and has no effect on any surface through this class.
        /// </summary>
        [Obsolete(
            "Alternative FillSource has to be enabled or disabled for every SciChartSurface individually. Please set the UseAlternativeFillSource property on VisualXcceleratorRenderSurface directly.",
            false)]
        public static bool UseAlternativeFillSource
        {
            get { return useAlternativeFillSource; }
            set { useAlternativeFillSource = value; }
        } 

        /// <summary>
        /// Forwards to the shared host, so it changes GPU wait behaviour for every surface at once.
        /// </summary>
        public static bool EnableForceWaitForGPU
        {
            get { return RenderEngine.Instance.AlwaysStallGpu; }
            set { RenderEngine.Instance.AlwaysStallGpu = value; }
        }

        /// <summary>
        /// Gets or sets whether the xRenderSurface should be used by default, by all <see cref="SciChartSurface"/> instances
        /// </summary>
        public static bool IsEnabledByDefault
        {
            // Plain static field with no change notification, so surfaces that already exist do
            // not react when it is set.
            get { return isEnabledByDefault; }
            set { isEnabledByDefault = value; }
        }

        /// <summary>
        /// Gets or sets whether <see cref="SciChartSurface"/> should use <see cref="VisualXcceleratorRenderSurface"/> if it is available
        /// </summary>
        public static void SetIsEnabled(SciChartSurface element, bool value)
        {
            element.SetValue(IsEnabledProperty, value);
        }

        /// <summary>
        /// Returns the value of whether <see cref="SciChartSurface"/> should use <see cref="VisualXcceleratorRenderSurface"/> if it is available
        /// </summary>
        public static bool GetIsEnabled(SciChartSurface element)
        {
            // The cast is safe because the property is registered as bool with a bool default.
            return (bool)element.GetValue(IsEnabledProperty);
        }

        /// <summary>
        /// Gets or sets a Boolean value indicating whether the xRenderSurface should automatically downgrade to a compatible type on
        /// error. Required for users requiring >2048x2048 pixel backbuffer size with bitmap caching Software Rasterizer
        /// </summary>
        /// <param name="element"></param>
        /// <param name="value"></param>
        public static void SetDowngradeWithoutException(SciChartSurface element, bool value)
        {
            element.SetValue(DowngradeWithoutExceptionProperty, value);
        }

        /// <summary>
        /// Gets or sets a Boolean value indicating whether the xRenderSurface should automatically downgrade to a compatible type on
        /// error. Required for users requiring >2048x2048 pixel backbuffer size with bitmap caching Software Rasterizer
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static bool GetDowngradeWithoutException(SciChartSurface element)
        {
            return (bool)element.GetValue(DowngradeWithoutExceptionProperty);
        }

        /// <summary>
        /// Validation callback for FallbackType. It rejects null, types that do not implement
        /// IRenderSurface, and VisualXcceleratorRenderSurface itself, because falling back to the
        /// surface that just failed would loop. Setting a rejected value throws ArgumentException
        /// from SetValue.
        /// </summary>
        private static bool IsValidFallbackType(object value)
        {
            Type fallbackType = value as Type;
            return fallbackType != null 
                && typeof(IRenderSurface).IsAssignableFrom(fallbackType) 
                && fallbackType != typeof(VisualXcceleratorRenderSurface);
        }

        /// <summary>
        /// Gets or sets a Type to use as fallback if the PreferredRenderSurfaceType (e.g. xRenderSurface) is not supported. Useful to replace the fallback
        /// to SoftwareRenderSurface with HighQualityRenderSurface
        /// </summary>
        public static void SetFallbackType(SciChartSurface element, Type value)
        {
            element.SetValue(FallbackTypeProperty, value);
        }

        /// <summary>
        /// Gets or sets a Type to use as fallback if the PreferredRenderSurfaceType (e.g. xRenderSurface) is not supported. Useful to replace the fallback
        /// to SoftwareRenderSurface with HighQualityRenderSurface
        /// </summary>
        public static Type GetFallbackType(SciChartSurface element)
        {
            return (Type)element.GetValue(FallbackTypeProperty);
        }

        /// <summary>
        /// Gets or sets a Boolean value indicating whether the VisualXcceleratorEngine should avoid using blacklisted GPUs. Optional
        /// </summary>
        /// <param name="element"></param>
        /// <param name="value"></param>
        public static void SetAvoidBlacklistedGpu(ISciChartSurface element, bool value)
        {
            // Takes the interface, but only a SciChartSurface can hold the attached value. Any
            // other implementation is silently ignored.
            SciChartSurface s = element as SciChartSurface;
            if (s != null)
                s.SetValue(AvoidBlacklistedGpuProperty, value);
        }

        /// <summary>
        /// Gets or sets a Boolean value indicating whether the VisualXcceleratorEngine should avoid using blacklisted GPUs. Optional
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static bool GetAvoidBlacklistedGpu(ISciChartSurface element)
        {
            // A non-SciChartSurface, including null, reads as false even though the registered
            // default is true.
            SciChartSurface s = element as SciChartSurface;
            return s != null && (bool)s.GetValue(AvoidBlacklistedGpuProperty);
        }



        /// <summary>
        /// Same silent no-op for a non-SciChartSurface. This property has no change callback, so
        /// setting it on a loaded surface does not reconfigure the render surface until something
        /// else triggers that.
        /// </summary>
        public static void SetEnableImpossibleMode(ISciChartSurface element, bool value)
        {
            SciChartSurface s = element as SciChartSurface;
            if (s != null)
                s.SetValue(EnableImpossibleModeProperty, value);
        }

        /// <summary>
        /// Gets or sets a Boolean value indicating whether the VisualXcceleratorEngine should keep rendering at 99999 FPS. Optional if you understand the
        /// high possibility of graphical corruption. For high-performance applications where you need to wring out every last ounce of performance from your GPU.
        /// When enabled, and boosted rendering is turned on (using the Visual Xccelerator API), then SciChart will tune to a graphics-last point, achieving
        /// rates varying based on application complexity up to 99999 FPS. Corruption is likely to occur at high frequency. Use at your own risk!
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static bool GetEnableImpossibleMode(ISciChartSurface element)
        {
            // A null or non-SciChartSurface always reads as false.
            SciChartSurface s = element as SciChartSurface;
            return s != null && (bool)s.GetValue(EnableImpossibleModeProperty);
        }

        /// <summary>
        /// Shared change callback for IsEnabled, DowngradeWithoutException, FallbackType and
        /// AvoidBlacklistedGpu. The loop always ends after one pass and is used only so it can
        /// break out early. Disposed surfaces are skipped, and surfaces that are not yet loaded are
        /// left alone, so settings given in XAML before Loaded cause no reconfiguration here. Only
        /// a loaded, live surface reselects its render surface immediately.
        /// </summary>
        private static void OnEngineSettingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SciChartSurface c = d as SciChartSurface;
            while (c != null)
            {
                if (c.IsDisposed)
                    break;

                if (c.IsLoaded)
                {
                    RenderSurfaceSelector.Instance.ConfigureRenderSurface(c);
                    break;
                }

                break;
            }
        }

        ///////////////////////////////////
        // Static methods

        /// <summary>
        /// Gets a Boolean value indicating if the graphics card installed was blacklisted. SciChart will always try to use the Graphics card
        /// for hardware acceleration, even if on the blacklist, unless AvoidBlacklistedGpu is set to True.
        /// </summary>
        public static bool IsGpuBlacklisted => GpuEnvironment.GpuInfo.Blacklisted;

        /// <summary>
        /// Gets a Boolean value indicating if DirectX9Ex or D3D11 is supported. If true, then SciChart can take advantage of FullScreenAntiAliasing, DirectWrite and other benefits.
        /// </summary>
        public static bool SupportsHardwareAcceleration => GpuEnvironment.GpuInfo.D3d9Supported || GpuEnvironment.GpuInfo.D3d11Supported;

        /// <summary>
        /// Gets a Boolean value indicating if DirectX10 or later is supported. If true, then SciChart can take advantage of FullScreenAntiAliasing, DirectWrite and other benefits.
        /// </summary>
        public static bool HasDirectX10OrBetterCapableGpu => GpuEnvironment.GpuInfo.D3d11Supported;

        /// <summary>
        /// Gets or sets a Boolean value indicating whether the VisualXcceleratorEngine should write warnings or errors to the WPF Debug Output window.
        /// When enabled, HRESULT errors and exceptions will be written to the Output window.
        /// </summary>
        public static bool WriteWarningsToOutput
        {
            // Stored on VisualXcceleratorRenderSurface, so it is a global switch for all surfaces.
            get { return VisualXcceleratorRenderSurface.WriteWarningsToOutput; }
            set { VisualXcceleratorRenderSurface.WriteWarningsToOutput = value; }
        }

        /// <summary>
        /// Gets or sets a Boolean value indicating whether the VisualXcceleratorEngine will write warnings or exceptions to disk, inside the AppData
        /// folder for the user. When enabled, this will write exceptions, crashes or WPF render warnings to [AppData]\SciChart\SciChart.Charting.Log.txt
        /// Note: Changing this value has no effect once the application has started.
        /// </summary>
        public static bool WriteWarningsToFile
        {
            // Per the summary, this only matters if it is set before GpuEnvironment starts writing.
            get { return GpuEnvironment.OutputToFileEnabled; }
            set { GpuEnvironment.OutputToFileEnabled = value; }
        }

        /// <summary>
        /// Instructs the VisualXcceleratorEngine to perform a GPU capabilities test on start-up
        /// </summary>
        public static void RunGpuCapabilitiesTest()
        {
            GpuEnvironment.DetectGpuCapabilities();
        }

        /// <summary>
        /// Throws <see cref="PlatformNotSupportedException"/> with message explaining why VisualXcceleratorEngine could not run 
        /// </summary>
        public static void AssertSupportsDirectX()
        {
            // The message repeats the computed flags so the log shows which check failed. Because
            // it is only thrown when SupportsHardwareAcceleration is false, that part of the
            // message always reads False.
            if (!SupportsHardwareAcceleration)
                throw new PlatformNotSupportedException("The VisualXcceleratorEngine requires hardware acceleration but was not capable of running" +
                                                        $"SupportsHardwareAcceleration={SupportsHardwareAcceleration}. " +
                                                        $"GpuSupportsDirectX11+={HasDirectX10OrBetterCapableGpu}. " +
                                                        "Ensure you are running on the Windows PlatformTarget or NuGet.org nuget packages (where available)");
        }
    }
}
