/*
 * Hosts a 3D chart. Axes, camera, viewport manager, chart modifier, renderable series, scene
 * objects and the root scene entity are all held as dependency properties. Each property-changed
 * callback detaches the old value and attaches the new one to this surface, to the 3D render
 * surface and to the viewport's root scene entity. Redraws arrive through the render surface's
 * Draw event and run the drawing loop directly or through the dispatcher, depending on
 * RenderPriority, with the _isRendering flag and SyncRoot guarding them. The modifier, camera and
 * axes are attached on template apply and on load, and detached on unload and before a template is
 * re-applied. ZoomExtents and its per-axis variants set axis visible ranges to each axis's maximum
 * range.
 */
using System;
using System.Linq;
using System.Windows;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

using SciChart.Charting3D.Axis;
using SciChart.Charting3D.Extensions;
using SciChart.Charting3D.Interop;
using SciChart.Charting3D.Modifiers;
using SciChart.Charting3D.RenderableSeries;
using SciChart.Charting3D.Visuals.Object;
using SciChart.Charting3D.Visuals.RenderableSeries;
using SciChart.Charting3D.Primitives;
using SciChart.Charting3D.Model;
using SciChart.Charting.ChartModifiers;
using SciChart.Charting.Licensing;
using SciChart.Charting.Services;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Axes;
using SciChart.Core;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Core.Utility;
using SciChart.Core.Utility.Mouse;
using SciChart.Data.Model;
using SciChart.Drawing.Common;
using SciChart.Charting.Numerics.CoordinateCalculators;

namespace SciChart.Charting3D
{
    /// <summary>
    /// The attribute only names the license provider type; the check itself runs in OnApplyTemplate
    /// through LicenseChecker.Validate.
    /// </summary>
    [LicenseProvider(typeof(global::SciChart.Charting.Licensing.SciChartSurfaceLicenseProvider))]
    public class SciChart3DSurface : SciChartSurfaceBase, ISciChart3DSurface
    {
        /// <summary>
        /// Defines the IChartModifier3D DependencyProperty
        /// The IChartModifier3D defines the behavioral logic for the SciChart3DSurface, for example zooming/panning/tooltips.
        /// </summary>
        public static readonly DependencyProperty ChartModifierProperty = DependencyProperty.Register("ChartModifier", typeof(IChartModifier3D), typeof(SciChart3DSurface), new PropertyMetadata(null, OnChartModifierDependencyPropertyUpdated));

        /// <summary>
        /// Defines the IRenderableSeries DependencyProperty
        /// A collection of IRenderableSeries3D which are attached to the SciChart3DSurface
        /// </summary>
        public static readonly DependencyProperty RenderableSeriesProperty = DependencyProperty.Register("RenderableSeries", typeof(ObservableCollection<IRenderableSeries3D>), typeof(SciChart3DSurface), new PropertyMetadata(null, OnRenderableSeriesDependencyPropertyChanged));

        /// <summary>
        /// Defines the XAxis DependencyProperty
        /// Gets or sets the XAxis
        /// </summary>
        public static readonly DependencyProperty XAxisProperty = DependencyProperty.Register("XAxis", typeof(IAxis3D), typeof(SciChart3DSurface), new PropertyMetadata(null, OnAxisDependencyPropertyChanged));

        /// <summary>
        /// Defines the YAxis DependencyProperty
        /// Gets or sets the YAxis
        /// </summary>
        public static readonly DependencyProperty YAxisProperty = DependencyProperty.Register("YAxis", typeof(IAxis3D), typeof(SciChart3DSurface), new PropertyMetadata(null, OnAxisDependencyPropertyChanged));

        /// <summary>
        /// Defines the ZAxis DependencyProperty
        /// Gets or sets the ZAxis
        /// </summary>
        public static readonly DependencyProperty ZAxisProperty = DependencyProperty.Register("ZAxis", typeof(IAxis3D), typeof(SciChart3DSurface), new PropertyMetadata(null, OnAxisDependencyPropertyChanged));

        /// <summary>
        /// The callback moves the CameraUpdated subscription from the old camera to the new one.
        /// The constructor supplies a default CameraController, so the property is non-null unless
        /// it is cleared later.
        /// </summary>
        public static readonly DependencyProperty CameraProperty = DependencyProperty.Register("Camera", typeof (ICameraController), typeof (SciChart3DSurface), new PropertyMetadata(null, OnCameraDependencyPropertyChanged));

        /// <summary>
        /// Any change only invalidates the surface. AttachCamera also reads this value to build the
        /// box the camera zooms to fit.
        /// </summary>
        public static readonly DependencyProperty WorldDimensionsProperty = DependencyProperty.Register("WorldDimensions",
                typeof (Vector3), typeof (SciChart3DSurface), new PropertyMetadata(null, OnInvalidateSciChartSurface));

        /// <summary>
        /// The callback calls DetachSciChartSurface on the outgoing manager and
        /// AttachSciChartSurface on the incoming one, then invalidates.
        /// </summary>
        public static readonly DependencyProperty ViewportManagerProperty = DependencyProperty.Register("ViewportManager", typeof (IViewportManager3D), typeof (SciChart3DSurface), new PropertyMetadata(null, OnViewportManagerDependencyPropertyChanged));

        /// <summary>
        /// Defaults to true; a change only requests a redraw through OnInvalidateSciChartSurface.
        /// </summary>
        public static readonly DependencyProperty IsAxisCubeVisibleProperty = DependencyProperty.Register(
            "IsAxisCubeVisible", typeof (bool), typeof (SciChart3DSurface), new PropertyMetadata(true, OnInvalidateSciChartSurface));
        
        /// <summary>
        /// Defaults to AxisPlaneVisibilityOneSide; a change only requests a redraw.
        /// </summary>
        public static readonly DependencyProperty AxisPlaneVisibilityModeProperty = DependencyProperty.Register(
            "AxisPlaneVisibilityModeProperty", typeof (eAxisPlaneVisibilityMode), typeof (SciChart3DSurface), 
            new PropertyMetadata(eAxisPlaneVisibilityMode.AxisPlaneVisibilityOneSide, OnInvalidateSciChartSurface));
        /// <summary>
        /// Defaults to true; a change only requests a redraw.
        /// </summary>
        public static readonly DependencyProperty IsFpsCounterVisibleProperty = DependencyProperty.Register("IsFpsCounterVisible", typeof (bool), typeof (SciChart3DSurface), new PropertyMetadata(true, OnInvalidateSciChartSurface));
        
        /// <summary>
        /// Defaults to true; a change only requests a redraw.
        /// </summary>
        public static readonly DependencyProperty IsXyzGizmoVisibleProperty = DependencyProperty.Register("IsXyzGizmoVisible", typeof (bool), typeof (SciChart3DSurface), new PropertyMetadata(true, OnInvalidateSciChartSurface));

        /// <summary>
        /// Backing field for the <see cref="CoordinateSystem"/> property
        /// </summary>
        public static readonly DependencyProperty CoordinateSystemProperty = DependencyProperty.Register(
            "CoordinateSystem", typeof (CoordinateSystem3D), typeof (SciChart3DSurface), new PropertyMetadata(CoordinateSystem3D.LeftHanded, OnCoordinateSystem3DChanged));

        /// <summary>
        /// The callback moves series scene entities from the old root to the new one and installs
        /// the new root on Viewport3D.
        /// </summary>
        public static readonly DependencyProperty RootSceneEntityProperty = DependencyProperty.Register("RootSceneEntity",
            typeof (SciChart3DRootSceneEntity), typeof (SciChart3DSurface), new PropertyMetadata(null, OnRootSceneEntityChanged));

        /// <summary>
        /// The callback sets ParentSurface on every item of the new collection, clears it on the
        /// old one, and moves the CollectionChanged subscription across.
        /// </summary>
        public static readonly DependencyProperty SceneObjectsProperty = DependencyProperty.Register("SceneObjects",
            typeof(ObservableCollection<ObjectModel3D>), typeof(SciChart3DSurface), new PropertyMetadata(null, OnSceneObjectsChanged));

        /// <summary>
        /// A typed copy of RenderSurface, assigned in OnRenderSurfaceDependencyPropertyChanged when
        /// the new value is an ISciChart3DRenderSurface. Series attach and detach, camera attach
        /// and DoDrawingLoop use it.
        /// </summary>
        private ISciChart3DRenderSurface _renderSurface;
        /// <summary>
        /// Set true when a render is started or queued, and reset after DoDrawingLoop returns.
        /// While it is true, further Draw events are dropped, so a burst of events at Low priority
        /// queues a single render.
        /// </summary>
        private bool _isRendering;
        /// <summary>
        /// Starts true so that the first Normal-priority draw runs the drawing loop twice.
        /// </summary>
        private bool _firstDraw;

        /// <summary>
        /// Raised after every RenderableSeries collection change, including the Remove and Add
        /// events that are synthesized when the whole collection instance is replaced.
        /// </summary>
        public event EventHandler<NotifyCollectionChangedEventArgs> RenderableSeriesChanged;

        /// <summary>
        /// The static constructor runs once, before the type is first used, so the native libraries
        /// are initialised before any instance creates its render surface.
        /// </summary>
        static SciChart3DSurface()
        {
            BRATETORDllLoader.InitNativeLibs();
        }

        /// <summary>
        /// Property defaults are set before the render surface, so the collection callbacks are
        /// already hooked when the render surface copies the series into itself.
        /// </summary>
        public SciChart3DSurface()
        {

            _firstDraw = true;

            // Makes WPF look up the default style and template keyed on this type.
            DefaultStyleKey = typeof (SciChart3DSurface);

            // Initialize dependency properties
            SetCurrentValue(RenderableSeriesProperty, new ObservableCollection<IRenderableSeries3D>());            
            // SetCurrentValue is used so that bindings or styles set later can still override
            // these defaults.
            SetCurrentValue(SceneObjectsProperty, new ObservableCollection<ObjectModel3D>());
            SetCurrentValue(WorldDimensionsProperty, new Vector3(300f, 200f, 300f));
            // With ZoomToFitOnAttach true, AttachCamera fits the camera to the world box once a
            // render surface exists.
            SetCurrentValue(CameraProperty, new CameraController() {ZoomToFitOnAttach = true, CameraId = "Default Camera3D"});
            SetCurrentValue(ViewportManagerProperty, new DefaultViewportManager3D());
            
            try
            {
                // Setting this runs OnRenderSurfaceDependencyPropertyChanged, which hooks Draw and
                // fills _renderSurface.
                SetCurrentValue(RenderSurfaceProperty, new SciChart3DRenderSurface());
                // Set after the render surface so that OnRootSceneEntityChanged can install it on
                // Viewport3D; without a viewport the callback returns early.
                SetCurrentValue(RootSceneEntityProperty, new SciChart3DRootSceneEntity());
            }
            catch (Exception e)
            {
                // Any failure while creating the render surface or the root entity is rethrown
                // with the original exception kept as the inner exception.
                throw new Exception(
                    "The VisualXccelerator engine is not supported on this computer. Please see the inner exception for more details.",
                    e);
            }
        }

        /// <summary>
        /// Runs the default constructor first, then replaces Services with the supplied container.
        /// </summary>
        internal SciChart3DSurface(IServiceContainer mockServices)
            : this()
        {
            Services = mockServices;
        }

        /// <summary>
        /// Reports that this chart type cannot use a XAML render surface.
        /// </summary>
        public override bool SupportsXamlRenderSurface
        {
            get { return false; }
        }

        /// <summary>
        /// Items of this collection get ParentSurface set to this surface while they are in it.
        /// </summary>
        public ObservableCollection<ObjectModel3D> SceneObjects
        {
            get { return (ObservableCollection<ObjectModel3D>) GetValue(SceneObjectsProperty); }
            set { SetValue(SceneObjectsProperty, value); }
        }

        /// <summary>
        /// Replacing this value moves all series scene entities onto the new root; see
        /// OnRootSceneEntityChanged.
        /// </summary>
        public SciChart3DRootSceneEntity RootSceneEntity
        {
            get
            {
                return (SciChart3DRootSceneEntity) GetValue(RootSceneEntityProperty);
            }
            set
            {
                SetValue(RootSceneEntityProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets whether the 3D Axis Cube is visible
        /// </summary>
        public bool IsAxisCubeVisible
        {
            get { return (bool)GetValue(IsAxisCubeVisibleProperty); }
            set { SetValue(IsAxisCubeVisibleProperty, value); }
        }

        [Obsolete("AxisPlaneVisibilityMode has been made obsolete. Please set attached properties from XyAxisPlane, ZyAxisPlane, ZxAxisPlane on SciChart3DSurface to control visibility of particular 3D planes.", false)]
        public eAxisPlaneVisibilityMode AxisPlaneVisibilityMode
        {
            get { return (eAxisPlaneVisibilityMode) GetValue(AxisPlaneVisibilityModeProperty); }
            set { SetValue(AxisPlaneVisibilityModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the 3D FPS counter is visible
        /// </summary>
        public bool IsFpsCounterVisible
        {
            get { return (bool) GetValue(IsFpsCounterVisibleProperty); }
            set { SetValue(IsFpsCounterVisibleProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the 3D Xyz Gizmo is visible
        /// </summary>
        public bool IsXyzGizmoVisible
        {
            get { return (bool) GetValue(IsXyzGizmoVisibleProperty); }
            set { SetValue(IsXyzGizmoVisibleProperty, value); }
        }

        /// <summary>
        /// Defines whether the coordinate system is Left or Right handed. Default is LeftHanded
        /// </summary>
        public CoordinateSystem3D CoordinateSystem
        {
            get { return (CoordinateSystem3D) GetValue(CoordinateSystemProperty); }
            set { SetValue(CoordinateSystemProperty, value); }
        }

        /// <summary>
        /// Gets the <see cref="IViewport3D"/> instance hosted by this <see cref="SciChart3DSurface"/> 
        /// </summary>
        public IViewport3D Viewport3D
        {
            // Returns null when RenderSurface is not an ISciChart3DRenderSurface.
            get
            {
                var renderSurface = RenderSurface as ISciChart3DRenderSurface;
                return renderSurface != null ? renderSurface.Viewport3D : null;
            }
        }

        /// <summary>
        /// Defines an ordered collection of IRenderableSeries3D to draw into the 3D Chart
        /// </summary>
        public ObservableCollection<IRenderableSeries3D> RenderableSeries
        {
            get { return (ObservableCollection<IRenderableSeries3D>) GetValue(RenderableSeriesProperty); }
            set { SetValue(RenderableSeriesProperty, value); }
        }
     
        /// <summary>
        /// Gets or sets the instance of the <see cref="IAxis3D"/>, which represents the X-axis of this <see cref="SciChart3DSurface"/>
        /// </summary>
        public IAxis3D XAxis
        {
            get { return (IAxis3D) GetValue(XAxisProperty); }
            set { SetValue(XAxisProperty, value); }
        }

        /// <summary>
        /// Gets or sets the instance of the <see cref="IAxis3D"/>, which represents the Y-axis of this <see cref="SciChart3DSurface"/>
        /// </summary>
        public IAxis3D YAxis
        {
            get { return (IAxis3D) GetValue(YAxisProperty); }
            set { SetValue(YAxisProperty, value); }
        }

        /// <summary>
        /// Gets or sets the instance of the <see cref="IAxis3D"/>, which represents the Z-axis of this <see cref="SciChart3DSurface"/>
        /// </summary>
        public IAxis3D ZAxis
        {
            get { return (IAxis3D) GetValue(ZAxisProperty); }
            set { SetValue(ZAxisProperty, value); }
        }

        /// <summary>
        /// Replacing the manager detaches the old one from this surface and attaches the new one.
        /// </summary>
        public IViewportManager3D ViewportManager
        {
            get { return (IViewportManager3D) GetValue(ViewportManagerProperty); }
            set { SetValue(ViewportManagerProperty, value); }
        }

                /// <summary>
        /// Gets or sets a nested <see cref="IChartModifier3D"/> that defines behavior for a <see cref="SciChart3DSurface"/>. 
        /// On this interface multiple IChartModifiers may be specified via the <see cref="ModifierGroup"/> class.
        /// </summary>        
        public IChartModifier3D ChartModifier
        {
            get { return (IChartModifier3D) GetValue(ChartModifierProperty); }

            set { SetValue(ChartModifierProperty, value); }
        }

        /// <summary>
        /// Defines the Width (X), Height (Y), Depth (Z) in world units of this 3D world. This defines the dimensions of the Axis Cube in 3D space.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(StringToVector3TypeConverter))]
        public Vector3 WorldDimensions
        {
            get { return (Vector3) GetValue(WorldDimensionsProperty); }
            set { SetValue(WorldDimensionsProperty, value); }
        }

        /// <summary>
        /// Assigning a camera subscribes to its CameraUpdated event, so every camera update
        /// invalidates the surface.
        /// </summary>
        public ICameraController Camera
        {
            get { return (ICameraController) GetValue(CameraProperty); }
            set { SetValue(CameraProperty, value); }
        }

        /// <summary>
        /// Fired when a template is applied on the <see cref="SciChart3DSurface"/>
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Detaching first removes modifier mouse subscriptions and axis registrations from the
            // current RootGrid. AttachChildren then re-registers them after base.OnApplyTemplate,
            // and InvalidateElement requests a first draw.
            DetachChildren();
            new LicenseChecker().Validate<SciChart3DSurface>(this, new LicenseProviderFactory());
            base.OnApplyTemplate();
            AttachChildren();
            InvalidateElement();
        }

        /// <summary>
        /// A zero duration makes the axes jump to their maximum ranges without animation.
        /// </summary>
        public void ZoomExtents()
        {
            ZoomExtents(TimeSpan.Zero);
        }

        /// <summary>
        /// All three axes animate over the given duration.
        /// </summary>
        public void AnimateZoomExtents(TimeSpan duration)
        {
            ZoomExtents(duration);
        }

        /// <summary>
        /// Each single-axis variant passes exactly one true flag. For example, ZoomExtentsY calls
        /// ZoomExtents(Zero, false, true, false), so only YAxis's visible range changes, although
        /// all three axes must still be non-null.
        /// </summary>
        public void ZoomExtentsY()
        {
            ZoomExtents(TimeSpan.Zero, false, true, false);
        }

        public void AnimateZoomExtentsY(TimeSpan duration)
        {
            ZoomExtents(duration, false, true, false);
        }

        public void ZoomExtentsX()
        {
            ZoomExtents(TimeSpan.Zero, true, false, false);
        }

        public void AnimateZoomExtentsX(TimeSpan duration)
        {
            ZoomExtents(duration, true, false, false);
        }

        public void ZoomExtentsZ()
        {
            ZoomExtents(TimeSpan.Zero, false, false, true);
        }

        public void AnimateZoomExtentsZ(TimeSpan duration)
        {
            ZoomExtents(duration, false, false, true);
        }

        /// <summary>
        /// Called when we need to arrange the SciChartSurface.
        /// </summary>
        /// <returns>The correct size of the control</returns>        
        public Size OnArrangeSciChart()
        {
            var renderSizeWasZero = RenderSurface.NeedsResizing;

            // Return the actual size of the viewport in DIPs, not pixels
            return new Size(RenderSurface.ActualWidth, RenderSurface.ActualHeight);
        }

        /// <summary>
        /// Calls the base registration first, then adds the mouse manager, this surface as
        /// ISciChart3DSurface, the 3D renderer and the coordinate calculator factory. DoDrawingLoop
        /// and AttachModifier resolve these services later.
        /// </summary>
        protected override void RegisterServices(IServiceContainer serviceContainer)
        {
            base.RegisterServices(serviceContainer);            

            // Register the mouse notifier service
            serviceContainer.RegisterService<IMouseManager>(new MouseManager());            

            serviceContainer.RegisterService<ISciChart3DSurface>(this);

            // Register the renderer for this chart type
            serviceContainer.RegisterService<ISciChart3DRenderer>(new SciChart3DRenderer(this));
            
            // Register the coordinate calculators
            serviceContainer.RegisterService<ICoordinateCalculatorFactory>(new CoordinateCalculatorFactory());
        }

        /// <summary>
        /// Re-attaches the modifier, camera and axes each time the control is loaded.
        /// </summary>
        protected override void OnSciChartSurfaceLoaded()
        {
            base.OnSciChartSurfaceLoaded();
            AttachChildren();
        }

        /// <summary>
        /// Detaches the modifier and axes when the control is unloaded; the camera keeps its
        /// subscription.
        /// </summary>
        protected override void OnSciChartSurfaceUnloaded()
        {
            base.OnSciChartSurfaceUnloaded();
            DetachChildren();
        }

        /// <summary>
        /// Swapping the render surface unhooks Draw from the old one, clears its services and
        /// parent, clears its series and disposes it. The new one receives the handler, the
        /// services, the parent, the style and the current series.
        /// </summary>
        protected override void OnRenderSurfaceDependencyPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnRenderSurfaceDependencyPropertyChanged(e);

            var oldSurface = e.OldValue as ISciChart3DRenderSurface;
            if (oldSurface != null)
            {                
                oldSurface.Draw -= OnRenderSurfaceDraw;
                oldSurface.Services = null;
                oldSurface.ParentSurface = null;
                oldSurface.ClearSeries();
                oldSurface.Dispose();
            }

            var newRenderSurface = e.NewValue as ISciChart3DRenderSurface;
            if (newRenderSurface != null)
            {
                newRenderSurface.Draw += OnRenderSurfaceDraw;
                newRenderSurface.Services = Services;
                newRenderSurface.ParentSurface = this;
                if(RenderSurfaceStyle != null)
                    newRenderSurface.Style = RenderSurfaceStyle;

                _renderSurface = newRenderSurface;

                // Only series that are FrameworkElements are handed to the render surface here.
                newRenderSurface.AddSeries(RenderableSeries.OfType<FrameworkElement>());
            }
        }

        /// <summary>
        /// Raised by the viewport when it should be redrawn
        /// </summary>
        private void OnRenderSurfaceDraw(object sender, DrawEventArgs e)
        {
            // Draw events that arrive before the control is loaded are ignored.
            if (!IsLoaded) return;
           
            var renderPriority = RenderPriority;
            // At Immediate priority, drawing does not go through this handler; a render already in
            // progress or queued also causes the event to be dropped.
            if (renderPriority == RenderPriority.Immediate || _isRendering) return;

            _isRendering = true;
            // The drawing loop runs under SyncRoot, and the flag is cleared afterwards.
            // DoDrawingLoop catches its own exceptions, so the reset is always reached.
            var render = new Action(() =>
                {
                    lock (SyncRoot)
                    {
                        DoDrawingLoop();
                    }

                    _isRendering = false;
                });

            // At Normal priority, rendering happens synchronously on the thread that raised Draw.
            if (RenderPriority == RenderPriority.Normal)
            {
                render();

                // Only the very first synchronous draw runs twice; later Normal-priority draws run
                // once.
                if (_firstDraw)
                {
                    _firstDraw = false;
                    render();
                }
            }
            else if(RenderPriority == RenderPriority.Low)
            {
                // Draw the screen asynchronously using the dispatcher
                Services.GetService<IDispatcherFacade>().BeginInvoke(() => CompositionSyncedDelegate.Create(() => render()), DispatchPriority.Render);
            }
        }

        /// <summary>
        /// The loop does nothing when there is no render surface, when the surface reports it is
        /// not valid for drawing, or when the control is not Visible. A non-success error code is
        /// traced only when DebugWhyDoesntSciChartRender is set, and exceptions go to
        /// OnRenderFault.
        /// </summary>
        protected override void DoDrawingLoop()
        {
            try
            {
                var renderSurface = (IRenderSurface) _renderSurface;
                if (renderSurface == null || !renderSurface.IsValidForDrawing)
                    return;

                if (Visibility != Visibility.Visible)
                    return;

                var rendererService = Services.GetService<ISciChart3DRenderer>();
                var errorCode = rendererService.RenderLoop();
                if (!RendererErrorCodes.Success.Equals(errorCode) && DebugWhyDoesntSciChartRender)
                    Trace.WriteLine("SciChart3DSurface didn't render, " + errorCode);
            }
            catch (Exception e)
            { 
                OnRenderFault(e);
            }
        }
        
        /// <summary>
        /// The viewport is disposed through the dispatcher, using BeginInvokeIfRequired, before
        /// base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(Dispatcher != null)
                Dispatcher.BeginInvokeIfRequired(() =>
                {
                    Viewport3D.SafeDispose(); 
                });
            base.Dispose(disposing);
        }

        /// <summary>
        /// Takes effect only for a surface that has never been loaded. It forces Immediate
        /// priority, so OnRenderSurfaceDraw ignores Draw events during setup, then applies the
        /// template, loads the surface and lays it out at the requested size.
        /// </summary>
        protected override void PrepareSurfaceForExport(double width, double height)
        {
            if (!IsLoaded)
            {
                var size = new Size(width, height);
                RenderPriority = RenderPriority.Immediate;
                ApplyTemplate();
                OnLoad();
                Measure(size);
                Arrange(new Rect(new Point(0d, 0d), size));
                UpdateLayout();
                InvalidateElement();
                UpdateLayout();
                InvalidateElement();
                UpdateLayout();
            }
        }

        /// <summary>
        /// Moves both the CollectionChanged handler and the ParentSurface links from the old
        /// collection to the new one. Either collection may be null.
        /// </summary>
        private static void OnSceneObjectsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SciChart3DSurface render3DSurface = (SciChart3DSurface)d;

            var oldValue = e.OldValue as ObservableCollection<ObjectModel3D>;
            var newValue = e.NewValue as ObservableCollection<ObjectModel3D>;

            if (oldValue != null)
            {
                oldValue.CollectionChanged -= render3DSurface.OnSceneObjectsCollectionChanged;
                foreach (var obj in oldValue)
                {
                    obj.ParentSurface = null;
                }
            }

            if (newValue != null)
            {
                newValue.CollectionChanged += render3DSurface.OnSceneObjectsCollectionChanged;
                foreach (var obj in newValue)
                {
                    obj.ParentSurface = render3DSurface;
                }
            }
        }

        /// <summary>
        /// On Reset, ObjSceneEntity children are removed from the viewport's root entity. The
        /// NewItems and OldItems loops below then set or clear ParentSurface; a Replace runs both
        /// loops.
        /// </summary>
        private void OnSceneObjectsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Reset:


                    var viewport = Viewport3D;
                    IBaseSceneEntity rootEntity = null;

                    if (viewport != null)
                    {
                        rootEntity = viewport.RootEntity;
                    }

                    if (rootEntity != null)
                    {
                        // The exact type comparison leaves children whose type derives from
                        // ObjSceneEntity on the root.
                        rootEntity.Children.RemoveWhere(x => x.GetType() == typeof(ObjSceneEntity)); 
                    }

                    break;

            }
            

            var collection = e.NewItems;
            if (collection != null)
            {
                foreach (var item in collection)
                {
                    ((ObjectModel3D)item).ParentSurface = this;
                }
            }

            collection = e.OldItems;
            if (collection != null)
            {
                foreach (var item in collection)
                {
                    ((ObjectModel3D)item).ParentSurface = null;
                }
            }
        }

        /// <summary>
        /// RootSceneEntity is replaceable and RenderableSeries are attached to RootSceneEntity as childs.
        /// When RootSceneEntity changed, they are removed from the Viewport3D and new RootSceneEntity attached there.
        /// </summary>
        private static void OnRootSceneEntityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Without a viewport, nothing is moved and the new root is not installed.
            if (!(d is SciChart3DSurface surface))
                return;

            if (surface.Viewport3D is null)
                return;
        
            var oldRootSceneEntity = e.OldValue as IBaseSceneEntity;
            if (oldRootSceneEntity != null)
            {
                // Remove all renderable series from old Root Scene Entitie's children
                var oldChildren = oldRootSceneEntity.Children;
                if (oldChildren != null)
                {
                    // Only series scene entities are taken off the old root; its other children
                    // stay where they are.
                    oldChildren.RemoveWhere(x => x is IBaseRenderableSeriesSceneEntity3D);
                }   
            }


            var rootEntity = e.NewValue as IBaseSceneEntity;

            // Every current series is reattached to the new root. If the new value is null and any
            // series exist, AttachRenderableSeries throws InvalidOperationException.
            surface.Viewport3D.RootEntity = rootEntity;
            surface.RenderableSeries.ForEachDo(surface.AttachRenderableSeries);

        }

        /// <summary>
        /// The old camera is detached before the new one is attached; either camera may be null.
        /// </summary>
        private static void OnCameraDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var surface = d as SciChart3DSurface;
            if (surface == null) return;
            surface.DetachCamera(e.OldValue as ICameraController);
            surface.AttachCamera(e.NewValue as ICameraController);
        }

        /// <summary>
        /// Called when the <see cref="CoordinateSystemProperty"/> changes. Applies the value of the property to
        /// the <see cref="IViewport3D"/> member, if it is present.
        /// </summary>
        private static void OnCoordinateSystem3DChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Applies the new handedness to the viewport when one exists, then requests a redraw
            // in either case.
            var surface = d as SciChart3DSurface;
            if (surface == null) return;

            var viewport = surface.Viewport3D;
            if (viewport != null)
            {
                viewport.SetCoordinateSystem((CoordinateSystem3D)e.NewValue);
            }

            surface.InvalidateElement();
        }

        /// <summary>
        /// The old manager is detached before the new one is attached, so the two are never
        /// attached at the same time.
        /// </summary>
        private static void OnViewportManagerDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var surface = (ISciChart3DSurface) d;

            var newValue = e.NewValue as IViewportManager3D;
            var oldValue = e.OldValue as IViewportManager3D;
            if (oldValue != null)
            {
                oldValue.DetachSciChartSurface();
            }

            if (newValue != null)
            {
                newValue.AttachSciChartSurface(surface);
            }

            surface.InvalidateElement();
        }

        /// <summary>
        /// Detaching the old modifier before attaching the new one keeps at most one top-level
        /// modifier attached to the surface.
        /// </summary>
        private static void OnChartModifierDependencyPropertyUpdated(DependencyObject d,
                                                                     DependencyPropertyChangedEventArgs e)
        {
            var surface = ((SciChart3DSurface)d);
            var oldValue = e.OldValue as IChartModifier3D;
            if (oldValue != null)
                surface.DetachModifier(oldValue);

            var newValue = e.NewValue as IChartModifier3D;
            if (newValue != null)
                surface.AttachModifier(newValue);
            
            SciChartDebugLogger.Instance.WriteLine("SciChart3DSurface.OnChartModifierChanged");

            surface.InvalidateElement();
        }

        /// <summary>
        /// When the collection instance is replaced, the old items are detached through a
        /// synthesized Remove event and the new ones are attached through an Add event. For
        /// example, replacing a collection of 2 series with one of 3 runs 2 detaches and 3
        /// attaches, and raises RenderableSeriesChanged twice.
        /// </summary>
        private static void OnRenderableSeriesDependencyPropertyChanged(DependencyObject d,
                                                                        DependencyPropertyChangedEventArgs e)
        {
            var surface = (SciChart3DSurface)d;
            // A RenderableSeries3DSourceCollection also gets its own ParentSurface moved from the
            // old surface to the new one.
            var oldValue = e.OldValue as RenderableSeries3DSourceCollection;
            if (oldValue != null) oldValue.ParentSurface = null;

            var newValue = e.NewValue as RenderableSeries3DSourceCollection;
            if (newValue != null) newValue.ParentSurface = surface;


            var newSeries = e.NewValue as ObservableCollection<IRenderableSeries3D>;
            var oldSeries = e.OldValue as ObservableCollection<IRenderableSeries3D>;
            if (oldSeries != null)
            {
                // The old collection's handler runs before it is unsubscribed, so its series are
                // detached while it is still hooked.
                var args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, oldSeries);
                surface.OnRenderableSeriesCollectionChanged(surface, args);
                oldSeries.CollectionChanged -= surface.OnRenderableSeriesCollectionChanged;
            }

            if (newSeries != null)
            {
                newSeries.CollectionChanged += surface.OnRenderableSeriesCollectionChanged;
                var args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, newSeries);
                surface.OnRenderableSeriesCollectionChanged(surface, args);
            }
        }

        /// <summary>
        /// Forwards the current RenderSurfaceStyle to the 3D render surface when one exists.
        /// </summary>
        protected override void OnChildStyleChanged(DependencyPropertyChangedEventArgs e)
        {
            var renderer = RenderSurface as ISciChart3DRenderSurface;
            if (renderer != null)
            {
                renderer.Style = RenderSurfaceStyle;
            }

            SciChartDebugLogger.Instance.WriteLine("SciChart3DSurface.OnChildStyleChanged");
        }

        /// <summary>
        /// The property already holds the new axis when this callback runs, so AttachAxis's flag
        /// comparisons see it.
        /// </summary>
        private static void OnAxisDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var surface = (SciChart3DSurface) d;
            var oldValue = e.OldValue as IAxis3D;
            var newValue = e.NewValue as IAxis3D;
            surface.DetachAxis(oldValue);
            surface.AttachAxis(newValue);
        }

        /// <summary>
        /// Null is ignored, so replacing a missing camera is harmless.
        /// </summary>
        private void DetachCamera(ICameraController camera)
        {
            if (camera == null) return;
            camera.CameraUpdated -= OnCameraUpdated;
        }

        /// <summary>
        /// Removing the handler before adding it keeps a single subscription when AttachChildren
        /// runs again on each load or template.
        /// </summary>
        private void AttachCamera(ICameraController camera)
        {
            if (camera == null) return;
            camera.CameraUpdated -= OnCameraUpdated;
            camera.CameraUpdated += OnCameraUpdated;
            var fe = camera as FrameworkElement;
            if (fe != null)
            {
                fe.DataContext = DataContext;
            }
            // Without a render surface, the camera is neither attached nor zoomed to fit;
            // AttachChildren retries later.
            if (_renderSurface != null)
            {
                _renderSurface.AttachCamera(camera);
                if (camera.ZoomToFitOnAttach)
                {
                    Vector3 target;
                    float radius;
                    // The fit box is centred on X and Z but starts at zero on Y. With the default
                    // world of 300, 200, 300, it runs from (-150, 0, -150) to (150, 200, 150).
                    camera.CalculateRadiusToFit(new BoundingBox(new Vector3(-WorldDimensions.X / 2, 0, -WorldDimensions.Z / 2),
                                                                new Vector3(WorldDimensions.X / 2, WorldDimensions.Y, WorldDimensions.Z / 2)),
                                                out target, out radius);
                    camera.Target = target;
                    camera.Radius = radius;
                }
            }
        }

        /// <summary>
        /// Any camera change requests a redraw of the surface.
        /// </summary>
        private void OnCameraUpdated(object sender, EventArgs e)
        {
            InvalidateElement();
        }

        /// <summary>
        /// A modifier that is already attached is detached first, so it is always set up again from
        /// scratch. Mouse events are subscribed only when RootGrid exists; otherwise the
        /// AttachChildren call after the template is applied makes the subscription.
        /// </summary>
        private void AttachModifier(IChartModifier3D chartModifier)
        {
            if (chartModifier == null) return;

            if (chartModifier.IsAttached)
            {
                DetachModifier(chartModifier);
            }

            SciChartDebugLogger.Instance.WriteLine("Attaching ChartModifier {0}", chartModifier.GetType());

            chartModifier.ParentSurface = this;
            chartModifier.Services = Services;
            if (RootGrid != null)
            {
                Services.GetService<IMouseManager>().Subscribe(RootGrid, chartModifier);

            }
            chartModifier.DataContext = DataContext;
            // IsAttached is set before OnAttached, so the modifier already counts as attached
            // while its attach hook runs.
            chartModifier.IsAttached = true;
            chartModifier.OnAttached();
        }

        /// <summary>
        /// Returns early when the modifier is not attached, so DetachChildren can run repeatedly.
        /// It unsubscribes RootGrid from the mouse manager before calling OnDetached.
        /// </summary>
        private void DetachModifier(IChartModifier3D chartModifier)
        {
            if (chartModifier == null || !chartModifier.IsAttached) return;

            SciChartDebugLogger.Instance.WriteLine("Dettaching ChartModifier {0}", chartModifier.GetType());

            UnsubscribeFromMouseEvents();
            chartModifier.OnDetached();
            chartModifier.ParentSurface = null;
            chartModifier.Services = null;
            chartModifier.IsAttached = false;
        }

        /// <summary>
        /// Registers the axis with RootGrid and marks which of XAxis, YAxis or ZAxis it is. If one
        /// axis object is assigned to two of those properties, two flags are set to true.
        /// </summary>
        private void AttachAxis(IAxis3D axis)
        {
            if (axis == null) return;
            MainGridHelper.RegisterAxis(RootGrid, axis, -1);
            axis.ParentSurface = this;
            axis.IsXAxis = axis == XAxis;
            axis.IsYAxis = axis == YAxis;
            axis.IsZAxis = axis == ZAxis;
        }

        /// <summary>
        /// Null is ignored; otherwise the axis is unregistered from RootGrid and loses its parent
        /// surface.
        /// </summary>
        private void DetachAxis(IAxis3D axis)
        {
            if (axis == null) return;
            MainGridHelper.UnregisterAxis(RootGrid, axis);
            axis.ParentSurface = null;
        }

        /// <summary>
        /// Adds the series to the render surface, then adds its scene entity to the root only if it
        /// is not already there, marking it dirty. It throws when a viewport exists but has no root
        /// entity. The data series is parented to this surface even when no render surface exists.
        /// </summary>
        private void AttachRenderableSeries(IRenderableSeries3D rSeries)
        {
            if (_renderSurface != null)
            {
                _renderSurface.AddSeries(rSeries);
                if (_renderSurface.Viewport3D != null)
                {
                    var rootEntity = _renderSurface.Viewport3D.RootEntity;
                    if (rootEntity == null)
                        throw new InvalidOperationException(
                            "Cannot attach a RenderableSeries3D to the SciChart3DSurface, as SciChart3DSurface.RootEntity is null");

                    var sceneEntity = rSeries.GetSceneEntity();
                    if (sceneEntity != null && !rootEntity.Children.Contains(sceneEntity))
                    {
                        sceneEntity.IsDirty = true;
                        rootEntity.Children.Add(sceneEntity);
                    }
                }
            }

            if (rSeries.DataSeries != null)
                rSeries.DataSeries.ParentSurface = this;

            InvalidateElement();
        }

        /// <summary>
        /// Mirrors AttachRenderableSeries: the series is removed from the render surface and its
        /// scene entity from the root, and its data series is released.
        /// </summary>
        private void DetachRenderableSeries(IRenderableSeries3D rSeries)
        {
            if (_renderSurface != null)
            {
                _renderSurface.RemoveSeries(rSeries);
                if (_renderSurface.Viewport3D != null)
                {
                    var rootEntity = _renderSurface.Viewport3D.RootEntity;
                    if (rootEntity == null)
                        throw new InvalidOperationException(
                            "Cannot detach a RenderableSeries3D from the SciChart3DSurface, as SciChart3DSurface.RootEntity is null");

                    var sceneEntity = rSeries.GetSceneEntity();
                    // The scene entity is only taken off the root, so the series can be attached
                    // again; its own Dispose releases it.
                    if (sceneEntity != null) 
                        rootEntity.Children.Remove(sceneEntity);
                }
            }

            if (rSeries.DataSeries != null) 
                DetachDataSeries(rSeries.DataSeries, rSeries);

            InvalidateElement();
        }

        private void DetachDataSeries(IDataSeries3D dataSeries, IRenderableSeries3D rSeries)
        {
            if (dataSeries == null) return;
            // Another series can own this data series
            if (dataSeries.ParentSurface == this)
            {
                dataSeries.ParentSurface = null;
            }
        }

        /// <summary>
        /// Reset clears the render surface and takes every series scene entity off the root.
        /// Other cases are handled by the OldItems and NewItems loops below.
        /// </summary>
        private void OnRenderableSeriesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Reset events carry no OldItems, which is why this branch clears the render surface
            // and the root's series entities itself; DetachRenderableSeries does not run for those
            // series.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Reset:
                    if (RenderSurface != null)
                    {
                        RenderSurface.ClearSeries();

                        if (_renderSurface.Viewport3D != null)
                        {
                            var rootEntity = _renderSurface.Viewport3D.RootEntity;
                            if (rootEntity != null)
                            {
                                rootEntity.Children.RemoveWhere(x => x is IBaseRenderableSeriesSceneEntity3D);
                            }
                        }
                    }

                    InvalidateElement();

                    break;
            }

            // Old items are detached before new ones are attached, so a Replace or Move of the
            // same series detaches it and then attaches it again.
            var changedItems = e.OldItems;
            if (changedItems != null)
            {
                changedItems.Cast<IRenderableSeries3D>().ForEachDo(DetachRenderableSeries);
            }

            changedItems = e.NewItems;
            if (changedItems != null)
            {
                changedItems.Cast<IRenderableSeries3D>().ForEachDo(AttachRenderableSeries);
                
            }

            // Subscribers are notified only after the attach and detach work is done.
            OnRenderableSeriesChanged(e);
        }

        private void OnRenderableSeriesChanged(NotifyCollectionChangedEventArgs args)
        {
            // Copying the delegate to a local before the null check guards against a subscriber
            // leaving between the check and the call.
            var temp = RenderableSeriesChanged;
            temp?.Invoke(this, args);
        }

        /// <summary>
        /// Needs both RootGrid and Services; it removes all mouse subscriptions on RootGrid.
        /// </summary>
        private void UnsubscribeFromMouseEvents()
        {
            if (RootGrid != null && Services != null)
            {
                Services.GetService<IMouseManager>().Unsubscribe(RootGrid);
            }
        }


        /// <summary>
        /// The camera is not detached here; AttachCamera's remove-then-add keeps its single
        /// subscription across reloads.
        /// </summary>
        private void DetachChildren()
        {
            UnsubscribeFromMouseEvents();
           
            DetachModifier(ChartModifier);
            DetachAxis(XAxis);
            DetachAxis(YAxis);
            DetachAxis(ZAxis);
        }

        /// <summary>
        /// The modifier is attached first, then the camera, which fits to the world box if it asks
        /// to, then the three axes.
        /// </summary>
        private void AttachChildren()
        {
            AttachModifier(ChartModifier);
            AttachCamera(Camera);
            AttachAxis(XAxis);
            AttachAxis(YAxis);
            AttachAxis(ZAxis);
        }

        /// <summary>
        /// If any of the three axes is null, the method returns before any range changes, even when
        /// that axis was not requested. For example, ZoomExtentsX with a null ZAxis does nothing.
        /// </summary>
        private void ZoomExtents(TimeSpan duration, bool zoomX = true, bool zoomY = true, bool zoomZ = true)
        {
            if (XAxis == null)
            {
                if (DebugWhyDoesntSciChartRender)
                    Console.WriteLine(" SciChart3DSurface didn't render, " + Renderer3DErrorCodes.BecauseXAxisIsNull);
                return;
            }
            if (YAxis == null)
            {
                if (DebugWhyDoesntSciChartRender)
                    Console.WriteLine(" SciChart3DSurface didn't render, " + Renderer3DErrorCodes.BecauseYAxisIsNull);
                return;
            }
            if (ZAxis == null)
            {
                if (DebugWhyDoesntSciChartRender)
                    Console.WriteLine(" SciChart3DSurface didn't render, " + Renderer3DErrorCodes.BecauseZAxisIsNull);
                return;
            }

            SciChartDebugLogger.Instance.WriteLine("ZoomExtents() called");

            // The per-axis range changes run inside a SuspendUpdates scope, which ends when the
            // using block exits.
            using (SuspendUpdates())
            {
                if (zoomX)
                {
                    var maxRange = XAxis.GetMaximumRange();
                    XAxis.TrySetOrAnimateVisibleRange(maxRange, duration);
                }
                if (zoomY)
                {
                    var maxRange = YAxis.GetMaximumRange();
                    YAxis.TrySetOrAnimateVisibleRange(maxRange, duration);
                }
                if (zoomZ)
                {
                    var maxRange = ZAxis.GetMaximumRange();
                    ZAxis.TrySetOrAnimateVisibleRange(maxRange, duration);
                }
            }
        }
    }
}
