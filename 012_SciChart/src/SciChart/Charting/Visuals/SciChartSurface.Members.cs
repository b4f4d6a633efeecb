/*
 * Wires the chart's collaborators (series, axes, viewport manager, modifier, zoom history,
 * annotations and the obsolete series source) to the surface through dependency properties, whose
 * change callbacks unhook the old value and hook up the new one. Renderable series are not
 * attached when they arrive: they are queued in SeriesBuffer when the collection is set, when the
 * surface loads or when the render surface changes, and OnArrangeSciChart attaches them at the
 * start of the next frame. DoDrawingLoop draws a frame through the ISciChartRenderer registered in
 * RegisterServices, and OnSciChartRendered then tells the viewport manager. Axes are placed into
 * the template's axis areas by alignment, which only works once OnApplyTemplate has found those
 * areas. XAxis and YAxis are the front entries of XAxes and YAxes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SciChart.Charting.ChartModifiers;
using SciChart.Charting.HistoryManagers;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Services;
using SciChart.Charting.StrategyManager;
using SciChart.Charting.ViewportManagers;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Core.Utility;
using SciChart.Core.Utility.Mouse;
using SciChart.Data.Numerics.PointResamplers;
using SciChart.Drawing.Common;
using SciChart.Drawing.HighSpeedRasterizer;

namespace SciChart.Charting.Visuals
{
    /// <summary>
    /// The 2D chart: renderable series drawn against X and Y axes whose ranges a viewport manager
    /// works out on each frame, with modifiers and annotations on top. Drawing goes through the
    /// render surface, by default the software (WriteableBitmap) one.
    /// </summary>
    public partial class SciChartSurface
    {
        /// <summary>
        /// A new collection is subscribed to and its series are queued for the next frame; every
        /// series of the old collection is dequeued and detached.
        /// </summary>
        public static readonly DependencyProperty RenderableSeriesProperty = DependencyProperty.Register("RenderableSeries", typeof(ObservableCollection<IRenderableSeries>), typeof(SciChartSurface), new PropertyMetadata(null, OnRenderableSeriesDependencyPropertyChanged));

        /// <summary>
        /// Changing this goes through ReplaceFirstAxis, so the old value leaves XAxes and the new
        /// one is put at its front.
        /// </summary>
        public static readonly DependencyProperty XAxisProperty = DependencyProperty.Register("XAxis", typeof(IAxis), typeof(SciChartSurface), new PropertyMetadata(null, OnXAxisDependencyPropertyChanged));

        public static readonly DependencyProperty YAxisProperty = DependencyProperty.Register("YAxis", typeof(IAxis), typeof(SciChartSurface), new PropertyMetadata(null, OnYAxisDependencyPropertyChanged));

        /// <summary>
        /// Replacing the collection detaches every axis of the old one and reattaches and places
        /// every axis of the new one through ReplaceAxes.
        /// </summary>
        public static readonly DependencyProperty XAxesProperty = DependencyProperty.Register("XAxes", typeof(AxisCollection), typeof(SciChartSurface), new PropertyMetadata(null, OnXAxesDependencyPropertyChanged));

        public static readonly DependencyProperty YAxesProperty = DependencyProperty.Register("YAxes", typeof(AxisCollection), typeof(SciChartSurface), new PropertyMetadata(null, OnYAxesDependencyPropertyChanged));

        /// <summary>
        /// The old manager is only detached if it reports being attached; the new one is attached
        /// to this surface straight away.
        /// </summary>
        public static readonly DependencyProperty ViewportManagerProperty = DependencyProperty.Register("ViewportManager", typeof(IViewportManager), typeof(SciChartSurface), new PropertyMetadata(null, OnViewportManagerDependencyPropertyChanged));

        /// <summary>
        /// Its change callback also moves the mouse subscription on the root grid from the old
        /// modifier to the new one.
        /// </summary>
        public static readonly DependencyProperty ChartModifierProperty = DependencyProperty.Register("ChartModifier", typeof(IChartModifier), typeof(SciChartSurface), new PropertyMetadata(null, OnChartModifierDependencyPropertyChanged));

        public static readonly DependencyProperty ZoomHistoryManagerProperty = DependencyProperty.Register("ZoomHistoryManager", typeof(IZoomHistoryManager), typeof(SciChartSurface), new PropertyMetadata(null, OnZoomHistoryManagerDependencyPropertyChanged));

        public static readonly DependencyProperty AnnotationsProperty = DependencyProperty.Register("Annotations", typeof(AnnotationCollection), typeof(SciChartSurface), new PropertyMetadata(null, OnAnnotationsDependencyPropertyChanged));

        /// <summary>
        /// The view models of this source are turned into series through OnSeriesSourceChanged and
        /// removed through RemoveSeriesViewModel.
        /// </summary>
        [Obsolete("SeriesSource is obsolete as of v4 SciChart WPF, and removed in SciChart v5 WPF. Please use the SeriesBinding Markup Extension Instead", false)]
        public static readonly DependencyProperty SeriesSourceProperty = DependencyProperty.Register("SeriesSource", typeof(ObservableCollection<IChartSeriesViewModel>), typeof(SciChartSurface), new PropertyMetadata(null, OnSeriesSourceDependencyPropertyChanged));

        /// <summary>
        /// The data series this surface listens to; removal from it is done under a lock on the set
        /// itself.
        /// </summary>
        private readonly HashSet<IDataSeries> DataSeriesSet = new HashSet<IDataSeries>();
        /// <summary>
        /// Series waiting to be attached; OnArrangeSciChart empties it each frame, and a series
        /// removed before then is taken out so it is never attached.
        /// </summary>
        private readonly List<IRenderableSeries> SeriesBuffer = new List<IRenderableSeries>();
        /// <summary>
        /// The same collection instance for the surface's whole life; there is no setter.
        /// </summary>
        private readonly ObservableCollection<IRenderableSeries> _selectedRenderableSeries = new ObservableCollection<IRenderableSeries>();
        /// <summary>
        /// The latest render surface set on the surface, or null when the new value is not an
        /// IRenderSurface2D.
        /// </summary>
        private IRenderSurface2D renderSurface;

        /// <summary>
        /// These areas are null until OnApplyTemplate finds them, and stay null for any part the
        /// template lacks; GetAxisArea can therefore return null.
        /// </summary>
        private AxisArea AxisAreaLeft;
        private AxisArea AxisAreaRight;
        private AxisArea AxisAreaTop;
        private AxisArea AxisAreaBottom;
        private AxisArea CenterXAxisArea;
        private AxisArea CenterYAxisArea;
        private AnnotationSurface _annotationOverlaySurface;
        private AnnotationSurface _annotationUnderlaySurface;

        /// <summary>
        /// The field names match the wrapper type names: inside this class StackedMountainsWrapper
        /// means this field (of type StackedSeriesWrapper), not the StackedMountainsWrapper type.
        /// </summary>
        internal ColumnSeriesWrapper StackedColumnsWrapper;
        internal StackedBoxPlotRenderer StackedBoxPlotWrapper;
        internal StackedSeriesWrapper StackedMountainsWrapper;

        public SciChartSurface()
        {
            // The default style is looked up by this type, so the template with the PART_ names
            // read in OnApplyTemplate comes from the SciChartSurface style.
            DefaultStyleKey = typeof(SciChartSurface);

            // Each SetCurrentValue runs that property's change callback, so the default
            // collections are subscribed to here. RenderableSeries is set before RenderSurface so
            // the render surface callback finds a collection to queue from.
            SetCurrentValue(RenderableSeriesProperty, new ObservableCollection<IRenderableSeries>());
            SetCurrentValue(XAxesProperty, new AxisCollection());
            SetCurrentValue(YAxesProperty, new AxisCollection());
            SetCurrentValue(AnnotationsProperty, new AnnotationCollection());
            // The new DefaultViewportManager is attached to this surface by its change callback.
            SetCurrentValue(ViewportManagerProperty, new DefaultViewportManager());
            // The software render surface is the default; any other IRenderSurface2D can replace
            // it through the RenderSurface property.
            SetCurrentValue(RenderSurfaceProperty, new HighSpeedRenderSurface());
        }

        /// <summary>
        /// Checks the runtime licence key with the licence library. The key counts only when the
        /// library accepts it; until then charts stay unlicensed.
        /// </summary>
        public static void SetRuntimeLicenseKey(string runtimeLicenseKey)
        {
            // A rejected key only writes a message to the debug log; only LicenseException is
            // caught, so any other exception reaches the caller.
            try
            {
                new SciChart.Drawing.Licensing.RenderSurfaceLicenseProvider().Validate(runtimeLicenseKey);
            }
            catch (LicenseException e)
            {
                SciChartDebugLogger.Instance.WriteLine("The runtime licence key was not accepted: {0}", e.Message);
            }
        }

        /// <summary>
        /// Setting a new collection detaches every series of the old one; later adds and removes
        /// are followed through its CollectionChanged event.
        /// </summary>
        public ObservableCollection<IRenderableSeries> RenderableSeries
        {
            get { return (ObservableCollection<IRenderableSeries>)GetValue(RenderableSeriesProperty); }
            set { SetValue(RenderableSeriesProperty, value); }
        }

        /// <summary>
        /// The first X axis. Setting it replaces that axis in <see cref="XAxes"/>.
        /// </summary>
        public IAxis XAxis
        {
            get { return (IAxis)GetValue(XAxisProperty); }
            set { SetValue(XAxisProperty, value); }
        }

        /// <summary>
        /// Setting it removes the previous value from YAxes and inserts the new one at index 0,
        /// unless the collection already holds it.
        /// </summary>
        public IAxis YAxis
        {
            get { return (IAxis)GetValue(YAxisProperty); }
            set { SetValue(YAxisProperty, value); }
        }

        /// <summary>
        /// AxisCollection setter; XAxis is kept as an entry of this collection, so replacing the
        /// collection can leave XAxis pointing at an axis no longer in it.
        /// </summary>
        public AxisCollection XAxes
        {
            get { return (AxisCollection)GetValue(XAxesProperty); }
            set { SetValue(XAxesProperty, value); }
        }

        public AxisCollection YAxes
        {
            get { return (AxisCollection)GetValue(YAxesProperty); }
            set { SetValue(YAxesProperty, value); }
        }

        /// <summary>
        /// Supplies the auto ranges for the zoom-extents methods and is told of every visible range
        /// change of an axis.
        /// </summary>
        public IViewportManager ViewportManager
        {
            get { return (IViewportManager)GetValue(ViewportManagerProperty); }
            set { SetValue(ViewportManagerProperty, value); }
        }

        public IChartModifier ChartModifier
        {
            get { return (IChartModifier)GetValue(ChartModifierProperty); }
            set { SetValue(ChartModifierProperty, value); }
        }

        public IZoomHistoryManager ZoomHistoryManager
        {
            get { return (IZoomHistoryManager)GetValue(ZoomHistoryManagerProperty); }
            set { SetValue(ZoomHistoryManagerProperty, value); }
        }

        public AnnotationCollection Annotations
        {
            get { return (AnnotationCollection)GetValue(AnnotationsProperty); }
            set { SetValue(AnnotationsProperty, value); }
        }

        [Obsolete("SeriesSource is obsolete as of v4 SciChart WPF, and removed in SciChart v5 WPF. Please use the SeriesBinding Markup Extension Instead", false)]
        public ObservableCollection<IChartSeriesViewModel> SeriesSource
        {
            get { return (ObservableCollection<IChartSeriesViewModel>)GetValue(SeriesSourceProperty); }
            set { SetValue(SeriesSourceProperty, value); }
        }

        /// <summary>
        /// Read-only: callers change its contents, never the instance.
        /// </summary>
        public ObservableCollection<IRenderableSeries> SelectedRenderableSeries
        {
            get { return _selectedRenderableSeries; }
        }

        /// <summary>
        /// A chart is polar when its X axis is.
        /// </summary>
        public bool IsPolarChart
        {
            get { return XAxis != null && XAxis.IsPolarAxis; }
        }

        /// <summary>
        /// Null when the template has no PART_ChartModifierSurface.
        /// </summary>
        public IChartModifierSurface ModifierSurface { get; private set; }

        /// <summary>
        /// The template's panel of grid lines, PART_GridLinesArea, where it has one.
        /// </summary>
        public IGridLinesPanel GridLinesPanel { get; private set; }

        /// <summary>
        /// The modifier is unsubscribed before base.OnApplyTemplate and subscribed again after it,
        /// so the mouse subscription is made against whatever RootGrid is after the base template
        /// step.
        /// </summary>
        public override void OnApplyTemplate()
        {
            UnsubscribeChartModifier();
            base.OnApplyTemplate();
            ModifierSurface = GetTemplateChild("PART_ChartModifierSurface") as IChartModifierSurface;
            GridLinesPanel = GetTemplateChild("PART_GridLinesArea") as IGridLinesPanel;
            SubscribeChartModifier();
            AxisAreaLeft = GetTemplateChild("PART_LeftAxisArea") as AxisArea;
            AxisAreaRight = GetTemplateChild("PART_RightAxisArea") as AxisArea;
            AxisAreaTop = GetTemplateChild("PART_TopAxisArea") as AxisArea;
            AxisAreaBottom = GetTemplateChild("PART_BottomAxisArea") as AxisArea;
            CenterXAxisArea = GetTemplateChild("PART_CenterXAxisArea") as AxisArea;
            CenterYAxisArea = GetTemplateChild("PART_CenterYAxisArea") as AxisArea;
            _annotationOverlaySurface = GetTemplateChild("PART_AnnotationsOverlaySurface") as AnnotationSurface;
            _annotationUnderlaySurface = GetTemplateChild("PART_AnnotationsUnderlaySurface") as AnnotationSurface;
            // Axes are reattached only after the areas are found, because PlaceAxis needs them;
            // before a template is applied the axes are attached but placed nowhere.
            XAxes.ForEachDo(ReattachXAxis);
            YAxes.ForEachDo(ReattachYAxis);
            // Setting ParentSurface again lets the annotations move onto the annotation canvases
            // of the new template.
            if (Annotations != null)
            {
                Annotations.ParentSurface = this;
            }
        }

        /// <summary>
        /// X first, then Y; the Y auto range is calculated after the X axes already have their new
        /// ranges.
        /// </summary>
        public void ZoomExtents()
        {
            ZoomExtentsX();
            ZoomExtentsY();
        }

        public void AnimateZoomExtents(TimeSpan duration)
        {
            AnimateZoomExtentsX(duration);
            AnimateZoomExtentsY(duration);
        }

        /// <summary>
        /// Sets every X axis to the full extent of its data.
        /// </summary>
        public void ZoomExtentsX()
        {
            // Each axis gets its own auto range from the viewport manager, so axes with different
            // data can end with different ranges.
            XAxes.ForEachDo(axis => axis.VisibleRange = ViewportManager.CalculateAutoRange(axis));
        }

        public void AnimateZoomExtentsX(TimeSpan duration)
        {
            // Same ranges as ZoomExtentsX, reached over the given duration instead of at once.
            XAxes.ForEachDo(axis => axis.AnimateVisibleRangeTo(ViewportManager.CalculateAutoRange(axis), duration));
        }

        /// <summary>
        /// Sets every Y axis to the full extent of its data.
        /// </summary>
        public void ZoomExtentsY()
        {
            YAxes.ForEachDo(axis => axis.VisibleRange = ViewportManager.CalculateAutoRange(axis));
        }

        public void AnimateZoomExtentsY(TimeSpan duration)
        {
            YAxes.ForEachDo(axis => axis.AnimateVisibleRangeTo(ViewportManager.CalculateAutoRange(axis), duration));
        }

        /// <summary>
        /// The first step of a frame: attaches the series added since the last one and returns the
        /// size of the area the series are drawn in.
        /// </summary>
        internal Size OnArrangeSciChart()
        {
            // The buffer is copied and cleared before attaching, so the loop runs over a snapshot
            // and any series queued while attaching waits for the following frame.
            var pending = SeriesBuffer.ToList();
            SeriesBuffer.Clear();
            pending.ForEachDo(AttachRenderableSeries);

            var surface = RenderSurface;
            // Size.Empty when there is no render surface, otherwise the surface's current actual
            // size.
            return surface == null ? Size.Empty : new Size(surface.ActualWidth, surface.ActualHeight);
        }

        internal void OnSciChartRendered()
        {
            // The viewport manager is told before OnRendered runs; with no manager only OnRendered
            // runs.
            ViewportManager?.OnParentSurfaceRendered(this);
            OnRendered();
        }

        /// <summary>
        /// Services are per surface: DoDrawingLoop needs ISciChartRenderer, and the modifier
        /// subscription needs IMouseManager.
        /// </summary>
        protected override void RegisterServices(IServiceContainer serviceContainer)
        {
            base.RegisterServices(serviceContainer);
            serviceContainer.RegisterService<ISciChartSurface>(this);
            // The global:: prefix picks the StrategyManager type in the global namespace; without
            // it the name would resolve to the namespace SciChart.Charting.StrategyManager, which
            // encloses this one.
            serviceContainer.RegisterService<IStrategyManager>(new global::StrategyManager(this));
            serviceContainer.RegisterService<ISciChartRenderer>(new SciChartSurfaceRenderer(this));
            serviceContainer.RegisterService<IAnnotationsDrawingProvider>(new SurfaceAnnotationsDrawingProvider(this));
            serviceContainer.RegisterService<IMouseManager>(new MouseManager());
            // The managed resamplers: ExtremeResamplersFactory, which replaces them, runs the
            // native resamplers that SciChart.Data leaves out.
#pragma warning disable 618
            serviceContainer.RegisterService<IPointResamplerFactory>(new PointResamplerFactory());
#pragma warning restore 618
        }

        /// <summary>
        /// Series already queued are skipped, so loading after the collection was set does not
        /// queue a series twice.
        /// </summary>
        protected override void OnSciChartSurfaceLoaded()
        {
            base.OnSciChartSurfaceLoaded();
            RenderableSeries?.ForEachDo(rs =>
            {
                if (!SeriesBuffer.Contains(rs))
                {
                    SeriesBuffer.Add(rs);
                }
            });
        }

        /// <summary>
        /// The old render surface drops its series, and every series is queued again so the next
        /// frame attaches it to the new render surface.
        /// </summary>
        protected override void OnRenderSurfaceDependencyPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnRenderSurfaceDependencyPropertyChanged(e);

            var oldSurface = e.OldValue as IRenderSurface2D;
            if (oldSurface != null)
            {
                oldSurface.ClearSeries();
            }

            renderSurface = e.NewValue as IRenderSurface2D;
            if (renderSurface != null && RenderableSeries != null)
            {
                RenderableSeries.ForEachDo(rs => SeriesBuffer.Add(rs));
            }
        }

        /// <summary>
        /// Draws one frame with the surface's renderer. A failure is reported rather than thrown out
        /// of the draw callback.
        /// </summary>
        protected override void DoDrawingLoop()
        {
            try
            {
                var surface = RenderSurface;
                // Nothing is drawn without a render surface able to draw, while the surface is
                // collapsed or hidden, or before the renderer service exists.
                if (surface == null || !surface.IsValidForDrawing || Visibility != Visibility.Visible || !Services.HasService<ISciChartRenderer>())
                {
                    return;
                }

                // Disposing the context hands the finished frame to the render surface.
                using (var renderContext = surface.GetRenderContext())
                {
                    var errorCode = Services.GetService<ISciChartRenderer>().RenderLoop(renderContext);
                    // A failed frame is only traced when DebugWhyDoesntSciChartRender is set;
                    // otherwise it passes silently.
                    if (!RendererErrorCodes.Success.Equals(errorCode) && DebugWhyDoesntSciChartRender)
                    {
                        System.Diagnostics.Trace.WriteLine("SciChartSurface didn't render, " + errorCode);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception of the frame, including one from disposing the context, goes to
                // OnRenderFault instead of the draw callback.
                OnRenderFault(e);
            }
        }

        /// <summary>
        /// A series on this surface was given another data series: the surface listens to the new
        /// one instead of the old.
        /// </summary>
        internal void OnRenderableSeriesDataSeriesChanged(IRenderableSeries renderableSeries, IDataSeries oldDataSeries, IDataSeries newDataSeries)
        {
            // The series itself is passed along so DetachDataSeries does not count it as still
            // using the old data series.
            if (oldDataSeries != null)
            {
                DetachDataSeries(oldDataSeries, renderableSeries);
            }
            if (newDataSeries != null)
            {
                AttachDataSeries(newDataSeries);
            }
        }

        /// <summary>
        /// Every change of a listened data series just schedules a redraw of the surface.
        /// </summary>
        private void QueuePipelineAction(object sender, DataSeriesChangedEventArgs e)
        {
            InvalidateElement();
        }

        private void OnRenderableSeriesRemoved(IRenderableSeries renderableSeries)
        {
            // Dequeuing first keeps a series removed before its first frame from being attached by
            // OnArrangeSciChart.
            SeriesBuffer.Remove(renderableSeries);
            DetachRenderableSeries(renderableSeries);
        }

        private void AttachDataSeries(IDataSeries dataSeries)
        {
            // The remove-then-add keeps a single handler when the same data series is attached
            // twice, as when two series share it.
            dataSeries.ParentSurface = this;
            dataSeries.DataSeriesChanged -= OnDataSeriesChanged;
            dataSeries.DataSeriesChanged += OnDataSeriesChanged;
            TrackDataSeries(dataSeries);
        }

        /// <summary>
        /// Stops listening to a data series unless another series on this surface still draws it.
        /// </summary>
        private void DetachDataSeries(IDataSeries dataSeries, IRenderableSeries renderableSeries)
        {
            // Example: series R1 and R2 both draw data series D; when R1 leaves, R2 still draws D,
            // so D keeps its handler, parent and place in the set.
            var stillUsed = RenderableSeries != null && RenderableSeries.Any(rs => rs != renderableSeries && rs.DataSeries == dataSeries);
            if (stillUsed)
            {
                return;
            }

            dataSeries.DataSeriesChanged -= OnDataSeriesChanged;
            // The parent is only cleared while it is still this surface, so a data series already
            // taken by another surface keeps that one.
            if (dataSeries.ParentSurface == this)
            {
                dataSeries.ParentSurface = null;
            }
            lock (DataSeriesSet)
            {
                DataSeriesSet.Remove(dataSeries);
            }
        }

        private void ReattachXAxis(IAxis axis)
        {
            // The flag passed to AttachAxis is what differs between the X and the Y reattach;
            // placing is the same.
            AttachAxis(axis, true);
            PlaceAxis(axis);
        }

        private void ReattachYAxis(IAxis axis)
        {
            AttachAxis(axis, false);
            PlaceAxis(axis);
        }

        /// <summary>
        /// Puts the axis into the axis area of the template at its side of the chart.
        /// </summary>
        private void PlaceAxis(IAxis axis)
        {
            // Adding is skipped when the area already holds the axis, so reattaching on a new
            // template does not add it twice.
            var area = GetAxisArea(axis);
            if (area != null && !area.Items.Contains(axis))
            {
                area.Items.Add(axis);
            }
        }

        private AxisArea GetAxisArea(IAxis axis)
        {
            // Example: an X axis with Default alignment goes to the bottom area, a Y axis to the
            // right; any alignment other than Left, Top or Bottom also lands in the right area.
            var alignment = axis.AxisAlignment;
            if (alignment == AxisAlignment.Default)
            {
                alignment = axis.IsXAxis ? AxisAlignment.Bottom : AxisAlignment.Right;
            }
            switch (alignment)
            {
                case AxisAlignment.Left:
                    return AxisAreaLeft;
                case AxisAlignment.Top:
                    return AxisAreaTop;
                case AxisAlignment.Bottom:
                    return AxisAreaBottom;
                default:
                    return AxisAreaRight;
            }
        }

        private void AddEvents(IAxis axis)
        {
            // Remove-then-add leaves exactly one handler however often the axis is hooked up.
            axis.VisibleRangeChanged -= OnAxisVisibleRangeChanged;
            axis.VisibleRangeChanged += OnAxisVisibleRangeChanged;
        }

        private void RemoveEvents(IAxis axis)
        {
            axis.VisibleRangeChanged -= OnAxisVisibleRangeChanged;
            // The area is found from the axis's current alignment, the same lookup PlaceAxis uses.
            var area = GetAxisArea(axis);
            if (area != null)
            {
                area.Items.Remove(axis);
            }
        }

        private void OnAxisVisibleRangeChanged(object sender, Events.VisibleRangeChangedEventArgs e)
        {
            var axis = sender as IAxis;
            // The viewport manager hears of the change before the redraw is scheduled; without a
            // manager only the redraw happens.
            if (axis != null && ViewportManager != null)
            {
                ViewportManager.OnVisibleRangeChanged(axis);
            }
            InvalidateElement();
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A property change of a view model reruns OnSeriesSourceChanged for that one view
            // model.
            var viewModel = sender as IChartSeriesViewModel;
            if (viewModel != null)
            {
                OnSeriesSourceChanged(viewModel);
            }
        }

        private static void OnRenderableSeriesDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var surface = (SciChartSurface)d;
            var oldCollection = e.OldValue as ObservableCollection<IRenderableSeries>;
            if (oldCollection != null)
            {
                oldCollection.CollectionChanged -= surface.OnRenderableSeriesCollectionChanged;
                // Each old series is dequeued and detached before the new collection is hooked up.
                oldCollection.ForEachDo(surface.OnRenderableSeriesRemoved);
            }

            var newCollection = e.NewValue as ObservableCollection<IRenderableSeries>;
            if (newCollection != null)
            {
                newCollection.CollectionChanged += surface.OnRenderableSeriesCollectionChanged;
                // New series are only queued; they become attached when the next frame starts in
                // OnArrangeSciChart.
                newCollection.ForEachDo(surface.SeriesBuffer.Add);
            }
            surface.InvalidateElement();
        }

        /// <summary>
        /// The canvas of annotations over the series.
        /// </summary>
        public IAnnotationCanvas AnnotationOverlaySurface
        {
            get { return _annotationOverlaySurface; }
        }

        /// <summary>
        /// The canvas of annotations under the series.
        /// </summary>
        public IAnnotationCanvas AnnotationUnderlaySurface
        {
            get { return _annotationUnderlaySurface; }
        }

        /// <summary>
        /// The annotations are attached to the surface: they go on its annotation canvases, where
        /// they take the surface's DataContext.
        /// </summary>
        private static void OnAnnotationsDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Clearing ParentSurface on the old collection takes its annotations off this surface
            // before the new collection takes its place.
            var surface = (SciChartSurface)d;
            var oldAnnotations = e.OldValue as AnnotationCollection;
            if (oldAnnotations != null)
            {
                oldAnnotations.ParentSurface = null;
            }

            var newAnnotations = e.NewValue as AnnotationCollection;
            if (newAnnotations != null)
            {
                newAnnotations.ParentSurface = surface;
            }
            surface.InvalidateElement();
        }

        private static void OnXAxisDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var surface = (SciChartSurface)d;
            ReplaceFirstAxis(surface.XAxes, e.OldValue as IAxis, e.NewValue as IAxis);
        }

        private static void OnYAxisDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var surface = (SciChartSurface)d;
            ReplaceFirstAxis(surface.YAxes, e.OldValue as IAxis, e.NewValue as IAxis);
        }

        /// <summary>
        /// Example: XAxes holds [A, B] and XAxis changes from A to C; A is removed and C inserted
        /// at 0, giving [C, B]. A new axis already in the collection keeps its place, and a null
        /// collection leaves everything alone.
        /// </summary>
        private static void ReplaceFirstAxis(AxisCollection axes, IAxis oldAxis, IAxis newAxis)
        {
            if (axes == null)
            {
                return;
            }
            if (oldAxis != null)
            {
                axes.Remove(oldAxis);
            }
            if (newAxis != null && !axes.Contains(newAxis))
            {
                axes.Insert(0, newAxis);
            }
        }

        private static void OnXAxesDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var surface = (SciChartSurface)d;
            surface.ReplaceAxes(e, surface.OnXAxesChanged, surface.ReattachXAxis);
        }

        private static void OnYAxesDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var surface = (SciChartSurface)d;
            surface.ReplaceAxes(e, surface.OnYAxesChanged, surface.ReattachYAxis);
        }

        /// <summary>
        /// Detaches the axes of the old collection and attaches those of the new one, following
        /// later changes of the new collection.
        /// </summary>
        private void ReplaceAxes(DependencyPropertyChangedEventArgs e, NotifyCollectionChangedEventHandler onChanged, Action<IAxis> reattach)
        {
            // The old collection is unsubscribed before its axes are detached, so no change event
            // reaches the surface mid-detach.
            var oldAxes = e.OldValue as AxisCollection;
            if (oldAxes != null)
            {
                oldAxes.CollectionChanged -= onChanged;
                oldAxes.ForEachDo(DetachAxis);
            }

            var newAxes = e.NewValue as AxisCollection;
            if (newAxes != null)
            {
                newAxes.CollectionChanged += onChanged;
                newAxes.ForEachDo(reattach);
            }
            InvalidateElement();
        }

        private static void OnViewportManagerDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var surface = (SciChartSurface)d;
            var oldManager = e.OldValue as IViewportManager;
            // A manager that says it is not attached is left alone; the new one is attached even
            // if it already was elsewhere.
            if (oldManager != null && oldManager.IsAttached)
            {
                oldManager.DetachSciChartSurface();
            }

            var newManager = e.NewValue as IViewportManager;
            if (newManager != null)
            {
                newManager.AttachSciChartSurface(surface);
            }
            surface.InvalidateElement();
        }

        private static void OnChartModifierDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var surface = (SciChartSurface)d;
            var oldModifier = e.OldValue as IChartModifier;
            if (oldModifier != null)
            {
                // Detaching runs in the reverse order of attaching: OnDetached still sees
                // ParentSurface and Services, which are cleared only after it.
                surface.UnsubscribeChartModifier();
                oldModifier.IsAttached = false;
                oldModifier.OnDetached();
                oldModifier.ParentSurface = null;
                oldModifier.Services = null;
            }

            var newModifier = e.NewValue as IChartModifier;
            if (newModifier != null)
            {
                // Services and ParentSurface are set before IsAttached and OnAttached, so the
                // modifier can use both as it attaches.
                newModifier.Services = surface.Services;
                newModifier.ParentSurface = surface;
                newModifier.IsAttached = true;
                newModifier.OnAttached();
                surface.SubscribeChartModifier();
            }
        }

        /// <summary>
        /// Hands the mouse input over the root grid to the chart modifier.
        /// </summary>
        private void SubscribeChartModifier()
        {
            // Before a template provides RootGrid, or without a modifier, nothing is subscribed;
            // OnApplyTemplate subscribes later.
            if (RootGrid != null && ChartModifier != null)
            {
                Services.GetService<IMouseManager>().Subscribe(RootGrid, ChartModifier);
            }
        }

        private void UnsubscribeChartModifier()
        {
            // The subscription is found by the grid alone, so whichever modifier was subscribed is
            // dropped.
            if (RootGrid != null)
            {
                Services.GetService<IMouseManager>().Unsubscribe(RootGrid);
            }
        }

        private static void OnZoomHistoryManagerDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Unlike most other callbacks here, no redraw is scheduled when the zoom history
            // manager changes.
            var surface = (SciChartSurface)d;
            (e.OldValue as IZoomHistoryManager)?.DetachSciChartSurface();
            (e.NewValue as IZoomHistoryManager)?.AttachSciChartSurface(surface);
        }

        [Obsolete("SeriesSource is obsolete as of v4 SciChart WPF, and removed in SciChart v5 WPF. Please use the SeriesBinding Markup Extension Instead", false)]
        private static void OnSeriesSourceDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var surface = (SciChartSurface)d;
            var oldSource = e.OldValue as ObservableCollection<IChartSeriesViewModel>;
            if (oldSource != null)
            {
                oldSource.CollectionChanged -= surface.OnSeriesSourceCollectionChanged;
                // The old view models are removed from a copy, so the loop does not depend on the
                // source staying unchanged while they are removed.
                oldSource.ToList().ForEachDo(surface.RemoveSeriesViewModel);
            }

            var newSource = e.NewValue as ObservableCollection<IChartSeriesViewModel>;
            if (newSource != null)
            {
                newSource.CollectionChanged += surface.OnSeriesSourceCollectionChanged;
                newSource.ForEachDo(surface.OnSeriesSourceChanged);
            }
        }

        private void OnSeriesSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Old items are removed before new ones are added, so a Replace change removes the old
            // view model before adding its successor.
            if (e.OldItems != null)
            {
                e.OldItems.Cast<IChartSeriesViewModel>().ForEachDo(RemoveSeriesViewModel);
            }
            if (e.NewItems != null)
            {
                e.NewItems.Cast<IChartSeriesViewModel>().ForEachDo(OnSeriesSourceChanged);
            }
        }
    }
}
