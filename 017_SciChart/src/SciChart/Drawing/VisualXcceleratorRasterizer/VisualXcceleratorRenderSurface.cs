/*
 * Hosts a chart render surface whose drawing goes through a rasterizer obtained from the shared
 * RenderEngine singleton. When the surface loads, it starts the engine's render task, then runs
 * base loading and Initialize under a lock. Initialize detaches the previous rasterizer from the
 * engine and creates a new one chosen by the fill-source mode. GetRenderContext creates a
 * rasterizer lazily if none exists yet. RecreateRenderSource stores the size and picks the target
 * image for that mode, and Dispose detaches, disposes and clears the rasterizer.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using SciChart.Core.Extensions;
using SciChart.Core.Messaging;
using SciChart.Core.Utility;
using SciChart.Drawing.Common;
using SciChart.Data.Interop;

namespace SciChart.Drawing.VisualXcceleratorRasterizer
{
    [Rasterizer(typeof(VisualXcceleratorRasterizerFactory))]
    public class VisualXcceleratorRenderSurface : RenderSurfaceBase
    {
        /// <summary>
        /// Static, so one lock serializes rasterizer and bitmap changes across every surface
        /// instance in the process, not just within one surface.
        /// </summary>
        private static readonly object _sync = new object();
        /// <summary>
        /// The fill mode each surface starts with; each then keeps its own.
        /// </summary>
        private static bool _useAlternativeFillSourceDefault = true;
        private bool _useAlternativeFillSource = _useAlternativeFillSourceDefault;

        private ImageSource _renderWriteableBitmap;
        private int _width;
        private int _height;
        /// <summary>
        /// Null until Initialize first runs and again after Dispose; IsValidForDrawing and
        /// GetRenderContext both test for this.
        /// </summary>
        private RenderSurfaceBase2 _rasterizer;

        static VisualXcceleratorRenderSurface()
        {
            // Runs once before the type is first used, so the native libraries are loaded before
            // any rasterizer is requested from the engine.
            Charting2DNativeDllsLoader.InitNativeLibs();
        }

        public VisualXcceleratorRenderSurface()
        {
        }

        /// <summary>
        /// Gets whether the RenderSurface is valid for drawing. Override for custom drawing scenario or to check additional conditions
        /// </summary>
        public override bool IsValidForDrawing
        {
            get
            {
                return base.IsValidForDrawing && RenderEngine.Instance.IsInitialized && _rasterizer != null;
            }
        }

        /// <summary>
        /// If True, provides warnings to console (or debug output) if not all chart items are rasterized
        /// </summary>
        public static bool WriteWarningsToOutput
        {
            get
            {
                return RenderDiagnostics.WriteWarningsToOutput;
            }
            set
            {
                RenderDiagnostics.WriteWarningsToOutput = value;
            }
        }

        public bool UseAlternativeFillSource
        {
            get
            {
                return _useAlternativeFillSource;
            }
            set
            {
                // Assigning the current value does nothing; a real change replaces the rasterizer
                // and requests a redraw that will use it.
                if (_useAlternativeFillSource != value)
                {
                    _useAlternativeFillSource = value;
                    Initialize();
                    InvalidateElement();
                }
            }
        }

        /// <summary>
        /// This should NEVER be set to True. Setting to true will cause slow performance.
        /// </summary>
        public static bool ForceStallUntilGPUIsIdle
        {
            get
            {
                return RenderEngine.Instance.AlwaysStallGpu;
            }
            set
            {
                RenderEngine.Instance.AlwaysStallGpu = value;
            }
        }

        /// <summary>
        /// The RenderSurface was loaded.
        /// </summary>
        protected override async void OnRenderSurfaceBaseLoaded(object sender, RoutedEventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }

            try
            {
                var renderTask = RenderEngine.Instance.StartRenderTaskIfReady();
                // In synchronous mode the render task is finished before initialization; otherwise
                // it is only awaited after Initialize has run.
                if (IsRenderingSynchronously)
                {
                    renderTask.Wait();
                }

                lock (_sync)
                {
                    base.OnRenderSurfaceBaseLoaded(sender, e);
                    Initialize();
                }

                // Being async void, the handler must catch everything itself; exceptions from
                // Wait, Initialize or the task all end in the catch below.
                await renderTask;
            }
            catch (Exception ex)
            {
                // Errors are published as a SurfaceErrorMessage; with no services available they
                // are dropped silently.
                var services = Services;
                if (services == null)
                {
                    return;
                }

                var aggregator = services.GetService<IEventAggregator>();
                aggregator.Publish(new SurfaceErrorMessage(this, ex.Message));
            }
        }

        private void Initialize()
        {
            lock (_sync)
            {
                RecreateSurface();
                // On the first call _rasterizer is still null when it is passed here; the old one
                // is disposed only in synchronous mode.
                RenderEngine.Instance.RemoveRenderer(_rasterizer, false);
                if (IsRenderingSynchronously)
                {
                    _rasterizer.SafeDispose();
                }

                // True selects CreateRenderer and false selects CreateAlternateRenderer.
                _rasterizer = UseAlternativeFillSource
                                             ? RenderEngine.Instance.CreateRenderer()
                                             : RenderEngine.Instance.CreateAlternateRenderer();
            }
        }

        public override IRenderContext2D GetRenderContext()
        {
            lock (_sync)
            {
                // When the surface isn't ready or isn't visible, callers get an EmptyRenderContext
                // instead of null.
                if (IsReadyForRendering && Visibility == Visibility.Visible)
                {
                    if (_rasterizer == null)
                    {
                        Initialize();
                    }
                    // Uses the bitmap, width and height last stored by RecreateRenderSource.
                    return _rasterizer.CreateRenderContext(Image, _renderWriteableBitmap, _width, _height, FontCache);
                }
            }

            return new EmptyRenderContext();
        }

        protected override void RecreateRenderSource(int width, int height)
        {
            lock (_sync)
            {
            _width = width;
            _height = height;

            RenderWriteableBitmap = null;

            // The base creates its own bitmap, which is copied here; the other mode makes a
            // D3DImage and leaves RenderWriteableBitmap null.
            if (_useAlternativeFillSource)
            {
                base.RecreateRenderSource(width, height);
                _renderWriteableBitmap = RenderWriteableBitmap;
            }
            else
            {
                Guard.Execute(() => _renderWriteableBitmap = new D3DImage(), ResourceStore.GetString(277424));
            }
            }
        }

        public override void Dispose(bool disposing)
        {
            // A second call returns here.
            if (IsDisposed) return;

            if (disposing)
            {
                lock (_sync)
            {
                    // Passes true here, whereas Initialize passes false; the rasterizer is nulled
                    // so IsValidForDrawing turns false.
                    RenderEngine.Instance.RemoveRenderer(_rasterizer, true);
                _rasterizer.SafeDispose();
                    _rasterizer = null;
            }
            }

            base.Dispose(disposing);

            // Both image references are cleared whether or not managed disposal was requested.
            RenderWriteableBitmap = null;
            _renderWriteableBitmap = null;
        }
    }
}
