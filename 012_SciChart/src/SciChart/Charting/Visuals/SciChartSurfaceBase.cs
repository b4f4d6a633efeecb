using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SciChart.Core;
using SciChart.Core.Framework;
using SciChart.Core.Messaging;
using SciChart.Core.Utility;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals
{
    /// <summary>
    /// The base of the chart surfaces: holds the render surface and the services, draws when the
    /// render surface asks for a frame, suspends and resumes drawing, and exports the chart as an
    /// image.
    /// </summary>
    public abstract class SciChartSurfaceBase : Control, ISciChartSurfaceBase, IDisposable
    {
        public static readonly DependencyProperty RenderSurfaceProperty = DependencyProperty.Register("RenderSurface", typeof(IRenderSurface2D), typeof(SciChartSurfaceBase), new PropertyMetadata(null, OnRenderSurfaceDependencyPropertyChanged));

        public static readonly DependencyProperty RenderSurfaceStyleProperty = DependencyProperty.Register("RenderSurfaceStyle", typeof(Style), typeof(SciChartSurfaceBase), new PropertyMetadata(null, OnRenderSurfaceStyleChanged));

        public static readonly DependencyProperty RenderPriorityProperty = DependencyProperty.Register("RenderPriority", typeof(RenderPriority), typeof(SciChartSurfaceBase), new PropertyMetadata(RenderPriority.Normal));

        private readonly object _syncRoot = new object();
        private IServiceContainer _services;
        private bool _isDisposed;

        protected SciChartSurfaceBase()
        {
            _services = new ServiceContainer();
            RegisterServices(_services);
            Loaded += (s, e) => OnLoad();
            Unloaded += (s, e) => OnSciChartSurfaceUnloaded();
        }

        /// <summary>
        /// Set to see in the trace output why a frame was not drawn.
        /// </summary>
        public static bool DebugWhyDoesntSciChartRender { get; set; }

        public IRenderSurface2D RenderSurface
        {
            get { return (IRenderSurface2D)GetValue(RenderSurfaceProperty); }
            set { SetValue(RenderSurfaceProperty, value); }
        }

        public Style RenderSurfaceStyle
        {
            get { return (Style)GetValue(RenderSurfaceStyleProperty); }
            set { SetValue(RenderSurfaceStyleProperty, value); }
        }

        public RenderPriority RenderPriority
        {
            get { return (RenderPriority)GetValue(RenderPriorityProperty); }
            set { SetValue(RenderPriorityProperty, value); }
        }

        public IServiceContainer Services
        {
            get { return _services; }
            set { _services = value; }
        }

        /// <summary>
        /// Raised after each frame is drawn.
        /// </summary>
        public event EventHandler<EventArgs> Rendered;

        protected void OnRendered()
        {
            Rendered?.Invoke(this, EventArgs.Empty);
        }

        public object SyncRoot
        {
            get { return _syncRoot; }
        }

        /// <summary>
        /// The root grid of the template, PART_MainGrid: the modifiers receive the mouse input
        /// over it.
        /// </summary>
        public IMainGrid RootGrid { get; private set; }

        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        public virtual bool SupportsXamlRenderSurface
        {
            get { return true; }
        }

        public bool IsSuspended
        {
            get { return UpdateSuspender.GetIsSuspended(this); }
        }

        public IUpdateSuspender SuspendUpdates()
        {
            return new UpdateSuspender(this);
        }

        public void ResumeUpdates(IUpdateSuspender suspender)
        {
            if (suspender.ResumeTargetOnDispose)
            {
                InvalidateElement();
            }
        }

        public void DecrementSuspend()
        {
        }

        /// <summary>
        /// Whether the series may prepare their data for drawing on several threads.
        /// </summary>
        public bool EnableMultiThreadedRendering { get; set; }

        /// <summary>
        /// A data series of this surface changed: the surface draws again.
        /// </summary>
        public virtual void OnDataSeriesUpdated(object sender, EventArgs e)
        {
            InvalidateElement();
        }

        /// <summary>
        /// Asks the render surface for a new frame, unless drawing is suspended.
        /// </summary>
        public void InvalidateElement()
        {
            if (IsSuspended)
            {
                return;
            }

            var renderSurface = RenderSurface;
            if (renderSurface != null)
            {
                renderSurface.InvalidateElement();
            }
        }

        /// <summary>
        /// Renders the chart into an image file of the given format. With a size, the chart is laid
        /// out and drawn at that size first.
        /// </summary>
        public void ExportToFile(string fileName, ExportType exportType, bool useXamlRenderSurface, Size? size = null)
        {
            var width = size.HasValue ? size.Value.Width : ActualWidth;
            var height = size.HasValue ? size.Value.Height : ActualHeight;
            if (size.HasValue)
            {
                Measure(size.Value);
                Arrange(new Rect(new Point(0, 0), size.Value));
                UpdateLayout();
            }
            PrepareSurfaceForExport(width, height);

            var bitmap = new RenderTargetBitmap(Math.Max(1, (int)Math.Ceiling(width)), Math.Max(1, (int)Math.Ceiling(height)), 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(this);

            BitmapEncoder encoder;
            switch (exportType)
            {
                case ExportType.Png:
                    encoder = new PngBitmapEncoder();
                    break;
                default:
                    throw new NotSupportedException(string.Format("Export to {0} is not supported", exportType));
            }
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            using (var stream = File.Create(fileName))
            {
                encoder.Save(stream);
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            RootGrid = GetTemplateChild("PART_MainGrid") as IMainGrid;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_isDisposed)
            {
                return;
            }
            _isDisposed = true;
            RenderSurface?.Dispose();
        }

        /// <summary>
        /// Registers the services every surface shares: the message hub its parts talk through, and
        /// the dispatcher of its thread.
        /// </summary>
        protected virtual void RegisterServices(IServiceContainer serviceContainer)
        {
            serviceContainer.RegisterService<IEventAggregator>(new EventAggregator());
            serviceContainer.RegisterService<IDispatcherFacade>(new DispatcherFacade(Dispatcher));
        }

        protected void OnLoad()
        {
            OnSciChartSurfaceLoaded();
            InvalidateElement();
        }

        protected virtual void OnSciChartSurfaceLoaded()
        {
        }

        protected virtual void OnSciChartSurfaceUnloaded()
        {
        }

        protected virtual void OnRenderSurfaceDependencyPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            var oldSurface = e.OldValue as IRenderSurface2D;
            if (oldSurface != null)
            {
                oldSurface.Draw -= OnRenderSurfaceDraw;
                oldSurface.Services = null;
            }

            var newSurface = e.NewValue as IRenderSurface2D;
            if (newSurface != null)
            {
                newSurface.Services = Services;
                if (RenderSurfaceStyle != null)
                {
                    newSurface.Style = RenderSurfaceStyle;
                }
                newSurface.Draw += OnRenderSurfaceDraw;
            }
        }

        /// <summary>
        /// Draws one frame under <see cref="SyncRoot"/>, so that data updates holding the same lock
        /// can't change the series in the middle of it.
        /// </summary>
        private void OnRenderSurfaceDraw(object sender, DrawEventArgs e)
        {
            if (!IsLoaded || RenderPriority == RenderPriority.Immediate)
            {
                return;
            }

            lock (SyncRoot)
            {
                DoDrawingLoop();
            }
        }

        /// <summary>
        /// Lays the surface out at the export size and draws it once, so that an export of a chart
        /// that is not shown has content.
        /// </summary>
        protected virtual void PrepareSurfaceForExport(double width, double height)
        {
            if (!IsLoaded)
            {
                ApplyTemplate();
                OnSciChartSurfaceLoaded();
            }
            lock (SyncRoot)
            {
                DoDrawingLoop();
            }
        }

        protected abstract void DoDrawingLoop();

        /// <summary>
        /// The render surface style changed: the render surface takes the new style.
        /// </summary>
        protected virtual void OnChildStyleChanged(DependencyPropertyChangedEventArgs e)
        {
            var renderSurface = RenderSurface;
            if (renderSurface != null)
            {
                renderSurface.Style = RenderSurfaceStyle;
            }
        }

        /// <summary>
        /// The change callback of the properties that only need the surface drawn again.
        /// </summary>
        protected static void OnInvalidateSciChartSurface(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((SciChartSurfaceBase)d).InvalidateElement();
        }

        protected void OnRenderFault(Exception e)
        {
            Trace.WriteLine(string.Format("{0} failed to draw: {1}", GetType().Name, e));
        }

        private static void OnRenderSurfaceDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((SciChartSurfaceBase)d).OnRenderSurfaceDependencyPropertyChanged(e);
        }

        private static void OnRenderSurfaceStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((SciChartSurfaceBase)d).OnChildStyleChanged(e);
        }
    }
}
