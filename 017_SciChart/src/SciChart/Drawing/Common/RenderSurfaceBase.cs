using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SciChart.Core.Messaging;
using SciChart.Core.Utility;
using SciChart.Drawing.Licensing;

namespace SciChart.Drawing.Common
{
    /// <summary>
    /// Base of the render surfaces: a control holding a grid with the image the frames are copied
    /// to, the canvas a context that draws elements puts in the grid's second slot, and a panel for
    /// messages over both. The series drawn on it are its logical children, so their bindings
    /// take the chart's DataContext. InvalidateElement marks the surface dirty; on the next
    /// render tick a dirty, drawable surface raises Draw, and Rendered when the handlers are done.
    /// </summary>
    public abstract class RenderSurfaceBase : ContentControl, IRenderSurface2D
    {
        private readonly Grid _grid = new Grid();
        private readonly Image _image = new Image { Stretch = Stretch.None };
        private readonly StackPanel _messages = new StackPanel { VerticalAlignment = VerticalAlignment.Center };
        private readonly Canvas _seriesPanel = new Canvas();
        private readonly List<FrameworkElement> _series = new List<FrameworkElement>();
        private readonly Dictionary<FontCacheKey, ISprite2D> _fontCache = new Dictionary<FontCacheKey, ISprite2D>();
        private IRenderScheduler _renderTimer;
        private bool _isDirty;
        private bool? _isLicenseValid;

        /// <summary>
        /// Read by DefaultRenderTimerFactory when a timer is created: true selects the timer shared
        /// by all surfaces, false one timer per surface.
        /// </summary>
        public static bool UseThreadedRenderTimer { get; set; }

        protected RenderSurfaceBase()
        {
            _grid.Children.Add(_image);
            _grid.Children.Add(new Canvas());
            _grid.Children.Add(_messages);
            _grid.Children.Add(_seriesPanel);
            Content = _grid;
            Loaded += OnRenderSurfaceBaseLoaded;
            Unloaded += (s, e) => StopRenderTimer();
            SizeChanged += (s, e) =>
            {
                RecreateSurface();
                InvalidateElement();
            };
        }

        public event EventHandler<DrawEventArgs> Draw;

        public event EventHandler<RenderedEventArgs> Rendered;

        public IServiceContainer Services { get; set; }

        public bool IsDisposed { get; private set; }

        /// <summary>
        /// When true, InvalidateElement draws at once instead of on the next render tick.
        /// </summary>
        public bool IsRenderingSynchronously { get; set; }

        public IRenderTimerFactory RenderTimerFactory { get; set; } = new DefaultRenderTimerFactory();

        public double? MaxFrameRate { get; set; }

        public bool NeedsResizing
        {
            get
            {
                WriteableBitmap bitmap = RenderWriteableBitmap;
                return bitmap == null || bitmap.PixelWidth != (int)ActualWidth || bitmap.PixelHeight != (int)ActualHeight;
            }
        }

        public bool IsSizeValidForDrawing
        {
            get { return ActualWidth > 0 && ActualHeight > 0 && !double.IsInfinity(ActualWidth) && !double.IsInfinity(ActualHeight); }
        }

        public virtual bool IsValidForDrawing
        {
            get { return !IsDisposed && IsSizeValidForDrawing; }
        }

        protected bool IsReadyForRendering
        {
            get { return !IsDisposed && IsSizeValidForDrawing; }
        }

        /// <summary>
        /// Result of the surface licence check. The licence provider refuses when no licence is
        /// installed, and then no surface is licensed.
        /// </summary>
        protected bool IsLicenseValid
        {
            get
            {
                if (_isLicenseValid == null)
                {
                    try
                    {
                        new RenderSurfaceLicenseProvider().Validate(this);
                        _isLicenseValid = true;
                    }
                    catch (Exception)
                    {
                        _isLicenseValid = false;
                    }
                }

                return _isLicenseValid.Value;
            }
        }

        public Grid Grid
        {
            get { return _grid; }
        }

        public Image Image
        {
            get { return _image; }
        }

        protected WriteableBitmap RenderWriteableBitmap { get; set; }

        protected Dictionary<FontCacheKey, ISprite2D> FontCache
        {
            get { return _fontCache; }
        }

        public IEnumerable<FrameworkElement> Series
        {
            get { return _series; }
        }

        /// <summary>
        /// The panel of the series that a surface keeps in its visual tree (the 3D series, which
        /// the engine draws).
        /// </summary>
        protected Panel SeriesPanel
        {
            get { return _seriesPanel; }
        }

        public abstract IRenderContext2D GetRenderContext();

        public void AddSeries(FrameworkElement renderableSeries)
        {
            if (renderableSeries != null && !_series.Contains(renderableSeries))
            {
                _series.Add(renderableSeries);
                AddLogicalChild(renderableSeries);
            }
        }

        public void AddSeries(IEnumerable<FrameworkElement> renderableSeries)
        {
            foreach (FrameworkElement series in renderableSeries)
            {
                AddSeries(series);
            }
        }

        public void RemoveSeries(FrameworkElement renderableSeries)
        {
            _series.Remove(renderableSeries);
            RemoveLogicalChild(renderableSeries);
        }

        public void ClearSeries()
        {
            _series.ForEach(RemoveLogicalChild);
            _series.Clear();
        }

        /// <summary>
        /// Clears the current frame.
        /// </summary>
        public void Clear()
        {
            using (IRenderContext2D context = GetRenderContext())
            {
                context.Clear();
            }
        }

        public void InvalidateElement()
        {
            _isDirty = true;
            if (IsRenderingSynchronously)
            {
                OnRenderTick();
            }
        }

        /// <summary>
        /// Shows a message over the frame; RemoveMessage removes the messages whose Tag is the
        /// given tag.
        /// </summary>
        public void AddMessage(FrameworkElement message)
        {
            _messages.Children.Add(message);
        }

        public void RemoveMessage(string tag)
        {
            foreach (FrameworkElement message in _messages.Children.OfType<FrameworkElement>().Where(m => Equals(m.Tag, tag)).ToList())
            {
                _messages.Children.Remove(message);
            }
        }

        public virtual void RecreateSurface()
        {
            if (IsSizeValidForDrawing)
            {
                RecreateRenderSource((int)ActualWidth, (int)ActualHeight);
            }
        }

        protected virtual void RecreateRenderSource(int width, int height)
        {
            RenderWriteableBitmap = new WriteableBitmap(width, height, 96, 96, PixelFormats.Pbgra32, null);
            _image.Source = RenderWriteableBitmap;
        }

        protected virtual void OnRenderSurfaceBaseLoaded(object sender, RoutedEventArgs e)
        {
            RecreateSurface();
            if (_renderTimer == null && !IsDisposed)
            {
                _renderTimer = RenderTimerFactory.CreateRenderTimer(Dispatcher, MaxFrameRate, OnRenderTick);
            }

            InvalidateElement();
        }

        protected void PublishResizedMessage(int width, int height)
        {
            IEventAggregator aggregator = Services != null ? Services.GetService<IEventAggregator>() : null;
            if (aggregator != null)
            {
                aggregator.Publish(new RenderSurfaceResizedMessage(this, new Size(width, height)));
            }
        }

        /// <summary>
        /// A dirty surface that can draw raises Draw, then Rendered with the time the handlers took.
        /// </summary>
        private void OnRenderTick()
        {
            if (!_isDirty || !IsValidForDrawing)
            {
                return;
            }

            _isDirty = false;
            Stopwatch stopwatch = Stopwatch.StartNew();
            Draw?.Invoke(this, new DrawEventArgs(this));
            Rendered?.Invoke(this, new RenderedEventArgs(stopwatch.Elapsed));
        }

        private void StopRenderTimer()
        {
            if (_renderTimer != null)
            {
                _renderTimer.Dispose();
                _renderTimer = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public virtual void Dispose(bool disposing)
        {
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                StopRenderTimer();
                ClearSeries();
            }

            DisposeUnmanagedResources();
            IsDisposed = true;
        }

        protected virtual void DisposeUnmanagedResources()
        {
            foreach (ISprite2D sprite in _fontCache.Values)
            {
                sprite.Dispose();
            }

            _fontCache.Clear();
            RenderWriteableBitmap = null;
            _image.Source = null;
        }
    }
}
