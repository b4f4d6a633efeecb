/*
 * A WPF base control for 3D chart series. It holds the data series, colours, palette, point marker
 * and visibility as dependency properties. Changes to these properties go through static callbacks
 * into OnDependencyPropertyChanged, which records HasChanges and asks the parent surface to
 * invalidate; that surface is found through Services. A subclass supplies a scene entity once,
 * through SetSceneEntity, and hit testing, tooltips and hit-test and visibility state are
 * delegated to it. Attaching a data series subscribes to its DataSeriesChanged event and forwards
 * updates to the surface. Disposal is lock-guarded and runs its body only once.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals;
using SciChart.Charting3D.Model;
using SciChart.Charting3D.Model.ChartData;
using SciChart.Charting3D.PointMarkers;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Core.Helpers;
using SciChart.Core.Utility;
using SciChart.Data.Model;

namespace SciChart.Charting3D.RenderableSeries
{
    public abstract class BaseRenderableSeries3D : ContentControl, IRenderableSeries3D
    {
        /// <summary>
        /// Replacing DataSeries detaches the old series, attaches the new one, updates the scene
        /// entity's visibility and then invalidates with HasChanges set to true.
        /// </summary>
        public static readonly DependencyProperty DataSeriesProperty = DependencyProperty.Register("DataSeries", typeof (IDataSeries3D), typeof (BaseRenderableSeries3D), new PropertyMetadata(null, OnDataSeriesDependencyPropertyChanged));
        /// <summary>
        /// IsSelected, Stroke, DiffuseColor and SpecularColor all share InvalidateWithHasChanges,
        /// so any change to them flags HasChanges and redraws the parent surface.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(BaseRenderableSeries3D), new PropertyMetadata(false, InvalidateWithHasChanges));
        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register("Stroke", typeof(Color), typeof(BaseRenderableSeries3D), new PropertyMetadata(default(Color), InvalidateWithHasChanges));
        public static readonly DependencyProperty DiffuseColorProperty = DependencyProperty.Register("DiffuseColor", typeof(Color), typeof(BaseRenderableSeries3D), new PropertyMetadata(Color.FromArgb(255, 255, 255, 255), InvalidateWithHasChanges));
        public static readonly DependencyProperty SpecularColorProperty = DependencyProperty.Register("SpecularColor", typeof(Color), typeof(BaseRenderableSeries3D), new PropertyMetadata(Color.FromArgb(255, 102, 102, 102), InvalidateWithHasChanges));
        /// <summary>
        /// The callback passes both the old and new provider to the virtual
        /// OnPaletteProviderAttached, so subclasses can validate or react to the swap.
        /// </summary>
        public static readonly DependencyProperty PaletteProviderProperty = DependencyProperty.Register("PaletteProvider", typeof(IPaletteProvider3D), typeof(BaseRenderableSeries3D), new PropertyMetadata(null, OnPaletteProviderDependencyPropertyChanged));
        /// <summary>
        /// IsVisible is combined with DataSeries presence: the scene entity is shown only when this
        /// is true and a data series is set.
        /// </summary>
        public static readonly DependencyProperty IsVisibleProperty = DependencyProperty.Register("IsVisible", typeof(bool), typeof(BaseRenderableSeries3D), new PropertyMetadata(true, OnIsVisibleChanged));
        public static readonly DependencyProperty LegendMarkerTemplateProperty = DependencyProperty.Register("LegendMarkerTemplate", typeof(DataTemplate), typeof(BaseRenderableSeries3D), new PropertyMetadata(null));
        /// <summary>
        /// Setting a template builds a marker and writes it into PointMarker, so the marker
        /// lifecycle is always handled by OnPointMarkerChanged.
        /// </summary>
        public static readonly DependencyProperty PointMarkerTemplateProperty = DependencyProperty.Register("PointMarkerTemplate", typeof(ControlTemplate), typeof(BaseRenderableSeries3D), new PropertyMetadata(null, OnPointMarkerTemplatePropertyChanged));
        public static readonly DependencyProperty PointMarkerProperty = DependencyProperty.Register("PointMarker", typeof(BasePointMarker3D), typeof(BaseRenderableSeries3D), new PropertyMetadata(null, OnPointMarkerChanged));
        /// <summary>
        /// Shininess and SpecularStrength, like Opacity (see the static constructor), use
        /// InvalidateWithoutHasChanges: they redraw the surface but leave HasChanges false.
        /// </summary>
        public static readonly DependencyProperty ShininessProperty = DependencyProperty.Register("Shininess", typeof(float), typeof(BaseRenderableSeries3D), new PropertyMetadata(64f, InvalidateWithoutHasChanges));
        public static readonly DependencyProperty SpecularStrengthProperty = DependencyProperty.Register("SpecularStrength", typeof(float), typeof(BaseRenderableSeries3D), new PropertyMetadata(1f, InvalidateWithoutHasChanges));

        /// <summary>
        /// Serialises Dispose so an explicit Dispose call and the finalizer thread cannot both run
        /// the disposal body.
        /// </summary>
        private readonly object _locker = new object();

        /// <summary>
        /// Assigned at most once through SetSceneEntity and nulled on dispose; read it through
        /// GetSceneEntity, which also filters out a disposed entity.
        /// </summary>
        private IBaseRenderableSeriesSceneEntity3D _sceneEntity;

        /// <summary>
        /// Volatile so a disposal made under the lock is visible to other threads reading the flag.
        /// </summary>
        private volatile bool _disposed;

        public event EventHandler IsVisibleChanged;

        /// <summary>
        /// Overrides metadata on inherited WPF properties so that Visibility, Opacity and
        /// IsHitTestVisible changes reach this class's handlers. It also calls
        /// BRATETORDllLoader.InitNativeLibs, which runs once before the type is first used.
        /// </summary>
        static BaseRenderableSeries3D()
        {
            VisibilityProperty.OverrideMetadata(typeof(BaseRenderableSeries3D), new FrameworkPropertyMetadata(OnVisibilityDependencyPropertyChanged));
            OpacityProperty.OverrideMetadata(typeof (BaseRenderableSeries3D), new FrameworkPropertyMetadata(InvalidateWithoutHasChanges));
            IsHitTestVisibleProperty.OverrideMetadata(typeof(BaseRenderableSeries3D), new FrameworkPropertyMetadata(OnHitTestVisibleDependencyPropertyChanged));

            Console.WriteLine("INITIALIZING NATIVE LIBS IN BaseRenderableSeries3D CTOR");
            BRATETORDllLoader.InitNativeLibs();
        }

        protected BaseRenderableSeries3D()
        {
            DefaultStyleKey = typeof(BaseRenderableSeries3D);
            // The handler is a virtual no-op here; subclasses override OnDataContextChanged to
            // react.
            DataContextChanged += OnDataContextChanged;
        }

        /// <summary>
        /// The finalizer path passes false, so the scene entity is not disposed here, but the
        /// reference is still dropped and the series is marked disposed.
        /// </summary>
        ~BaseRenderableSeries3D()
        {
            FinalizerDebugHelper.DebugFinalizer(this);
            Dispose(false);
        }

        // Attached to the renderable series logic handling DataModel changes
        public IDataSeries3D DataSeries
        {
            get { return (IDataSeries3D) GetValue(DataSeriesProperty); }
            set { SetValue(DataSeriesProperty, value); }
        }

        /// <summary>
        /// Rewritten on every property-change notification: true for data and appearance changes,
        /// false for Shininess, SpecularStrength and Opacity.
        /// </summary>
        public bool HasChanges { get; set; }

        public bool IsVisible
        {
            get { return (bool)GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }

        /// <summary>
        /// Used only to look up the parent ISciChart3DSurface; while it is null, invalidation and
        /// data-series update forwarding silently do nothing.
        /// </summary>
        public IServiceContainer Services { get; set; }

        public bool IsSelected
        {
            get { return (bool) GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        public Color Stroke
        {
            get { return (Color) GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        public Color DiffuseColor
        {
            get { return (Color) GetValue(DiffuseColorProperty); }
            set { SetValue(DiffuseColorProperty, value); }
        }

        public Color SpecularColor
        {
            get { return (Color) GetValue(SpecularColorProperty); }
            set { SetValue(SpecularColorProperty, value); }
        }

        public IPaletteProvider3D PaletteProvider
        {
            get { return (IPaletteProvider3D) GetValue(PaletteProviderProperty); }
            set { SetValue(PaletteProviderProperty, value); }
        }

        public DataTemplate LegendMarkerTemplate
        {
            get { return (DataTemplate) GetValue(LegendMarkerTemplateProperty); }
            set { SetValue(LegendMarkerTemplateProperty, value); }
        }

        public ControlTemplate PointMarkerTemplate
        {
            get { return (ControlTemplate) GetValue(PointMarkerTemplateProperty); }
            set { SetValue(PointMarkerTemplateProperty, value); }
        }

        public BasePointMarker3D PointMarker
        {
            get { return (BasePointMarker3D) GetValue(PointMarkerProperty); }
            set { SetValue(PointMarkerProperty, value); }
        }

        public float Shininess
        {
            get { return (float)GetValue(ShininessProperty); }
            set { SetValue(ShininessProperty, value); }
        }

        public float SpecularStrength
        {
            get { return (float)GetValue(SpecularStrengthProperty); }
            set { SetValue(SpecularStrengthProperty, value); }
        }

        /// <summary>
        /// Precondition: call this once with a non-null entity. A second call throws
        /// InvalidOperationException, and null throws ArgumentNullException.
        /// </summary>
        protected void SetSceneEntity(IBaseRenderableSeriesSceneEntity3D sceneEntity)
        {
            if (_sceneEntity != null)
            {
                throw new InvalidOperationException("SceneEntity can be set only once for a RenderableSeries3D.");
            }
            _sceneEntity = sceneEntity ?? throw new ArgumentNullException("sceneEntity");
        }

        /// <summary>
        /// Raised both by WPF Visibility changes and by IsVisible changes, so listeners cannot tell
        /// which one changed.
        /// </summary>
        protected virtual void OnVisibilityChanged()
        {
            var eventHandler = IsVisibleChanged;
            if (eventHandler == null)
                return;

            eventHandler(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            Dispose(true);
            // Take yourself off of the finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Idempotent under _locker. Only the first call does work, and only the disposing path
        /// disposes the scene entity, because a finalizer must not touch other managed objects.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            var lockTaken = false;
            try
            {
                // This Monitor.Enter overload sets lockTaken, so the finally block releases only a
                // lock that was actually acquired.
                Monitor.Enter(_locker, ref lockTaken);
                if (!_disposed)
                {
                    if (disposing)
                    {
                        // GetSceneEntity returns null for an entity that has already disposed
                        // itself, so it is not disposed twice from here.
                        GetSceneEntity().SafeDispose();
                    }
                    _sceneEntity = null;
                    _disposed = true;
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(_locker);
            }
        }

        /// <summary>
        /// Stores the flag first and then invalidates the surface. If there are no Services or no
        /// registered surface, the flag is still updated but nothing redraws.
        /// </summary>
        protected virtual void OnDependencyPropertyChanged(bool hasChanges)
        {
            HasChanges = hasChanges;
            // An explicit cast, so a surface that does not implement IInvalidatableElement throws
            // InvalidCastException rather than yielding null.
            var invalidatableElement = (IInvalidatableElement)GetParentSurface();
            if (invalidatableElement == null) return;

            invalidatableElement.InvalidateElement();
        }

        protected static void InvalidateWithHasChanges(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var renderableSeries3D = d as BaseRenderableSeries3D;
            renderableSeries3D?.OnDependencyPropertyChanged(true);
        }

        protected static void InvalidateWithoutHasChanges(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var renderableSeries3D = d as BaseRenderableSeries3D;
            renderableSeries3D?.OnDependencyPropertyChanged(false);
        }

        private static void OnVisibilityDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var renderableSeries3D = d as BaseRenderableSeries3D;
            renderableSeries3D?.OnVisibilityChanged();
        }

        /// <summary>
        /// Copies the WPF IsHitTestVisible value onto the scene entity and invalidates only when
        /// the two differ, which avoids a redraw when they already agree.
        /// </summary>
        private static void OnHitTestVisibleDependencyPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var renderableSeries = d as BaseRenderableSeries3D;
            if (renderableSeries == null)
                return;

            var sceneEntity = renderableSeries.GetSceneEntity();
            if (sceneEntity == null)
                return;

            if (sceneEntity.IsHitTestVisible != renderableSeries.IsHitTestVisible)
            {
                sceneEntity.IsHitTestVisible = renderableSeries.IsHitTestVisible;
                InvalidateWithHasChanges(d, e);
            }
        }

        protected virtual void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Resolves the surface on each call rather than caching it, so a changed Services
        /// container takes effect immediately.
        /// </summary>
        protected internal ISciChart3DSurface GetParentSurface()
        {
            return Services == null ? null : Services.GetService<ISciChart3DSurface>();
        }

        public virtual void OnBeforeDraw()
        {
        }

        /// <summary>
        /// Public way for other code to force a redraw with HasChanges set to true.
        /// </summary>
        public void InvalidateParent()
        {
            OnDependencyPropertyChanged(true);
        }

        /// <summary>
        /// Null when no data series is set; subclasses may override to compute a different range.
        /// </summary>
        public virtual IRange GetXRange()
        {
            var dataSeries = DataSeries;
            return dataSeries?.XRange;
        }

        public virtual IBaseRenderableSeriesSceneEntity3D GetSceneEntity()
        {
            // Treats a disposed entity as absent, so every caller only has to check for null.
            return _sceneEntity != null && !_sceneEntity.IsDisposed ? _sceneEntity : null;
        }

        public HitTestInfo3D HitTest(Point screenPoint)
        {
            var sceneEntity = GetSceneEntity();
            if (sceneEntity != null)
            {
                return sceneEntity.HitTest(screenPoint);
            }
            // With no live scene entity, hit testing always misses.
            return HitTestInfo3D.Empty;
        }

        public virtual SeriesInfo3D ToSeriesInfo(HitTestInfo3D hitTestInfo)
        {
            var sceneEntity = GetSceneEntity();
            if (sceneEntity != null)
            {
                return sceneEntity.ToSeriesInfo(hitTestInfo);
            }
            // Without a scene entity, builds a SeriesInfo3D from this series and the hit-test
            // info, with 0u passed as the second argument.
            return new SeriesInfo3D(this, 0u, hitTestInfo);
        }

        /// <summary>
        /// Explicit interface member: the caller supplies the predicate, and it is simply evaluated
        /// against this series.
        /// </summary>
        bool IRenderableSeries3D.ShowsTooltipForModifier(Func<BaseRenderableSeries3D, bool> func)
        {
            return func(this);
        }

        protected virtual void OnPaletteProviderAttached(IPaletteProvider3D oldValue, IPaletteProvider3D newValue)
        {
            OnDependencyPropertyChanged(true);
        }

        /// <summary>
        /// A null provider is accepted; only a non-null provider of the wrong type throws.
        /// </summary>
        protected void AssertPaletteProviderType<TPaletteProvider>(IPaletteProvider3D p)
        {
            if (p == null) return;

            if (!(p is TPaletteProvider))
            {
                throw new InvalidOperationException(string.Format("{0} expects a PaletteProvider of type {1}. Please ensure any palette provider set derives from this type", GetType().Name, typeof(TPaletteProvider).Name));
            }
        }

        /// <summary>
        /// The base expectation is IXyzDataSeries3D; subclasses needing another series type
        /// override this and call the generic overload.
        /// </summary>
        public virtual void AssertDataSeriesType()
        {
            AssertDataSeriesType<IXyzDataSeries3D>();
        }

        /// <summary>
        /// Null DataSeries throws ArgumentNullException and a series of the wrong type throws
        /// InvalidOperationException, so callers get distinct errors for missing and mismatched
        /// data.
        /// </summary>
        protected void AssertDataSeriesType<T>()
        {
            if (DataSeries == null)
            {
                throw new ArgumentNullException("DataSeries", string.Format("The Argument {0} cannot be null", "DataSeries"));
            }
            if (!(DataSeries is T))
            {
                throw new InvalidOperationException(string.Format("{0} expects a DataSeries of type {1}. Please ensure any DataSeries set derives from this type", GetType().Name, typeof(T).Name));
            }
        }

        private static void OnPaletteProviderDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var renderableSeries3D = d as BaseRenderableSeries3D;
            renderableSeries3D?.OnPaletteProviderAttached((IPaletteProvider3D) e.OldValue, (IPaletteProvider3D) e.NewValue);
        }

        private static void OnDataSeriesDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var renderableSeries3D = d as BaseRenderableSeries3D;
            // Detach old and attach new
            if (renderableSeries3D != null)
            {
                var oldDataSeries = (IDataSeries3D)e.OldValue;
                var newDataSeries = (IDataSeries3D)e.NewValue;
                renderableSeries3D.OnDataSeriesDependencyPropertyChanged(oldDataSeries, newDataSeries);
                InvalidateWithHasChanges(d, e);
            }
        }

        /// <summary>
        /// Detach runs before attach so the event subscription moves cleanly from the old series to
        /// the new one. For example, with IsVisible true and DataSeries set to null, the old series
        /// is detached, nothing is attached, and the entity becomes hidden (true &amp;&amp; false).
        /// </summary>
        private void OnDataSeriesDependencyPropertyChanged(IDataSeries3D oldDataSeries, IDataSeries3D newDataSeries)
        {
            if (oldDataSeries != null)
            {
                DetachDataSeries(oldDataSeries);
            }
            if (newDataSeries != null)
            {
                AttachDataSeries(newDataSeries);
            }
            var sceneEntity = GetSceneEntity();
            if (sceneEntity != null)
            {
                sceneEntity.IsVisible = IsVisible && newDataSeries != null;
            }
        }

        /// <summary>
        /// Clears ParentSurface only when the old series points at this series' surface, so a
        /// series already claimed by another surface keeps its owner. The DataSeriesChanged handler
        /// is removed in every case.
        /// </summary>
        private void DetachDataSeries(IDataSeries3D dataSeries)
        {
            var parentSurface = GetParentSurface();
            if (dataSeries.ParentSurface == parentSurface)
            {
                dataSeries.ParentSurface = null;
            }
            dataSeries.DataSeriesChanged -= OnDataSeriesUpdated;
        }

        /// <summary>
        /// Claims the series for this surface only when it has no parent yet; the update handler is
        /// subscribed regardless.
        /// </summary>
        protected virtual void AttachDataSeries(IDataSeries3D dataSeries)
        {
            if (dataSeries.ParentSurface == null)
            {
                dataSeries.ParentSurface = GetParentSurface();
            }
            dataSeries.DataSeriesChanged += OnDataSeriesUpdated;
        }

        /// <summary>
        /// Forwards data updates only when the resolved surface is a SciChartSurfaceBase; otherwise
        /// the update is dropped.
        /// </summary>
        private void OnDataSeriesUpdated(object sender, EventArgs e)
        {
            var sciChartSurface = GetParentSurface() as SciChartSurfaceBase;
            sciChartSurface?.OnDataSeriesUpdated(sender, e);
        }

        /// <summary>
        /// Updates entity visibility first, then raises IsVisibleChanged, then invalidates with
        /// HasChanges set to true.
        /// </summary>
        private static void OnIsVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var renderableSeries3D = d as BaseRenderableSeries3D;
            if (renderableSeries3D == null)
                return;

            var sceneEntity = renderableSeries3D.GetSceneEntity();
            if (sceneEntity != null)
            {
                sceneEntity.IsVisible = renderableSeries3D.IsVisible && renderableSeries3D.DataSeries != null;
            }
            renderableSeries3D.OnVisibilityChanged();
            InvalidateWithHasChanges(d, e);
        }

        /// <summary>
        /// A new marker gets this series as its DataContext, is attached to it, and becomes its
        /// logical child. A marker still parented by another series is taken from it; one parented
        /// by any other control throws.
        /// </summary>
        private static void OnPointMarkerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var renderableSeries3D = d as BaseRenderableSeries3D;
            if (renderableSeries3D == null)
                return;

            var basePointMarker = e.NewValue as BasePointMarker3D;
            if (basePointMarker != null)
            {
                basePointMarker.SetCurrentValue(FrameworkElement.DataContextProperty, renderableSeries3D);
                basePointMarker.Attach(renderableSeries3D);

                var renderableSeries = basePointMarker.Parent as BaseRenderableSeries3D;
                if (renderableSeries != null)
                    renderableSeries.RemoveLogicalChild(basePointMarker);
                else if (basePointMarker.Parent != null)
                    throw new InvalidOperationException(String.Format("Cannot add an instance of {0} to the {1} as the {0} is already a child of another WPF Control",
                                                                  basePointMarker.GetType().Name, renderableSeries3D.GetType().Name));

                renderableSeries3D.AddLogicalChild(basePointMarker);
            }

            // The replaced marker is detached and disposed, so a marker instance must not be
            // reused after it is swapped out.
            var basePointMarker3D = e.OldValue as BasePointMarker3D;
            if (basePointMarker3D != null)
            {
                basePointMarker3D.Detach();
                basePointMarker3D.SafeDispose();
            }

            renderableSeries3D.OnDependencyPropertyChanged(true);
        }

        /// <summary>
        /// A null template sets PointMarker to null, which still routes through
        /// OnPointMarkerChanged and disposes the current marker.
        /// </summary>
        private static void OnPointMarkerTemplatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var renderableSeries3D = (BaseRenderableSeries3D)d;
            BasePointMarker3D pointMarker = null;
            if (e.NewValue != null)
            {
                pointMarker = RenderableSeriesExtension.CreateFromTemplate<BasePointMarker3D>(renderableSeries3D, (ControlTemplate)e.NewValue, renderableSeries3D);
            }
            renderableSeries3D.SetValue(PointMarkerProperty, pointMarker);
        }

        /// <summary>
        /// Routes through the WPF Visibility property, so setting it via the interface still fires
        /// the overridden visibility callback.
        /// </summary>
        Visibility IRenderableSeries3D.Visibility
        {
            get { return Visibility; }
            set { Visibility = value; }
        }
        /// <summary>
        /// Likewise routes through WPF's IsHitTestVisible, so the scene entity is synchronised by
        /// OnHitTestVisibleDependencyPropertyChanged.
        /// </summary>
        bool IRenderableSeries3D.IsHitTestVisible
        {
            get { return IsHitTestVisible; }
            set { IsHitTestVisible = value; }
        }
    }
}
