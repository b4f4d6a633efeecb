using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using SciChart.Charting.ChartModifiers;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Common.Helpers.PropertyAttributes;
using SciChart.Charting.Common.Helpers.XmlSerialization;
using SciChart.Charting.Licensing;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Services;
using SciChart.Charting.Themes;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Charting.Visuals.Axes.LayoutStrategies;
using SciChart.Charting.Visuals.PointMarkers;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Core.Utility;
using SciChart.Drawing;
using SciChart.Drawing.Common;
using SciChart.Drawing.HighQualityRasterizer;

namespace SciChart.Charting.Visuals
{
    /// <summary>
    /// Defines a <see cref="SciChartRadarSurface"/> which is used to draw Radar Charts, a graphical method of displaying results, 
    /// metrics or peformance over one or more categorical variables. Radar Charts could be used for ranking sport scores, movie ratings or similar,
    /// or for Risk Assessment - score against each variable, and draw a red, amber, green (RAG) zone to provide a visual estimation of risk
    /// </summary>
    /// <remarks>
    /// <para>
    /// To declare a <see cref="SciChartRadarSurface"/> in XAML, do the following:
    /// </para>
    /// 
    /// *** CODE-INLINE ***
    /// &lt;s:SciChartRadarSurface>
    ///     &lt;i:Interaction.Behaviors>
    ///         &lt;s:SciChartIntellisenseModifier TextAnnotation="$x : $y"/>
    ///     &lt;/i:Interaction.Behaviors>
    ///     &lt;s:SciChartRadarSurface.ChartModifiers>
    ///         &lt;s:ModifierGroup>
    ///             &lt;s:RadarLegendModifier SourceMode="AllSeries" ShowCheckBoxes="True" 
    ///                                     Orientation="Horizontal" Margin="0,0,0,5"
    ///                                     Placement="Bottom" Visibility="Collapsed"/>
    ///             &lt;s:RadarZoomPanModifier/>
    ///             &lt;s:RadarSelectionModifier/>
    ///         &lt;/s:ModifierGroup>
    ///     &lt;/s:SciChartRadarSurface.ChartModifiers>
    ///     &lt;s:SciChartRadarSurface.RenderableSeries>
    ///         &lt;s:RadarPolygonRenderableSeries DataSeries="{Binding Data.Series1}" 
    ///                                         Fill="#9900CC00" Stroke="#CC00CC00"
    ///                                         StrokeThickness="2"/>
    ///         &lt;s:RadarPolygonRenderableSeries DataSeries="{Binding Data.Series2}" 
    ///                                         Fill="#99f19919" 
    ///                                         Stroke="#ccf19919"
    ///                                         StrokeThickness="2"/>
    ///         &lt;s:RadarPolygonRenderableSeries DataSeries="{Binding Data.Series3}" 
    ///                                         Fill="#999900CC" Stroke="#CC9900CC"
    ///                                         StrokeThickness="2"/>
    ///     &lt;/s:SciChartRadarSurface.RenderableSeries>
    ///     &lt;s:SciChartRadarSurface.RadarAxes>
    ///         &lt;s:RadarAxis AxisTitle="X Axis Title" 
    ///                      AxisBandsFill="#33ff0000"
    ///                      DrawLabels="True"
    ///                      DrawMinorTicks="True"
    ///                      DrawMajorTicks="True"
    ///                      DrawMinorGridLines="True"
    ///                      DrawMajorGridLines="True" 
    ///                      DrawMajorBands="True">
    ///         &lt;/s:RadarAxis>
    ///         &lt;s:RadarAxis AxisTitle="Y Axis Title"
    ///                      DrawMinorGridLines="True" 
    ///                      DrawMajorGridLines="True"
    ///                      DrawLabels="True" 
    ///                      DrawMinorTicks="True" 
    ///                      DrawMajorTicks="True"/>
    ///         &lt;s:RadarAxis AxisTitle="X Axis Title" 
    ///                      DrawMinorGridLines="True" 
    ///                      DrawMajorGridLines="True" 
    ///                      DrawLabels="True" 
    ///                      DrawMinorTicks="True" 
    ///                      DrawMajorTicks="True"/>
    ///     &lt;/s:SciChartRadarSurface.RadarAxes>
    /// &lt;/s:SciChartRadarSurface>
    /// ***
    /// 
    /// <para>
    /// Declare a RenderableSeries to the <see cref="RenderableSeriesProperty"/>, which may be of the types
    /// <see cref="RadarPolygonRenderableSeries"/>, declare <see cref="IDataSeries"/> to their
    /// <see cref="IDataSeries"/> property 
    /// and configure the <see cref="RenderableSeriesProperty"/> to your linking. Your  data-series render when added to the collection.
    /// </para>
    /// <para>
    /// The Charting Modifiers attached to this surface then call methods to attach modification behaviour 
    /// on the Y - Axis, or on a renderable series..
    /// </para>
    /// 
    /// *** CODE-INLINE ***
    /// &lt;s:SciChartRadarSurface>
    ///     &lt;s:SciChartRadarSurface.ChartModifiers>
    ///         &lt;s:ModifierGroup>
    ///             &lt;s:RadarLegendModifier SourceMode="AllSeries" ShowCheckBoxes="True" 
    ///                                     Orientation="Horizontal" Margin="0,0,0,5"
    ///                                     Placement="Bottom" Visibility="Collapsed"/>
    ///             &lt;s:RadarZoomPanModifier/>
    ///             &lt;s:RadarSelectionModifier/>
    ///         &lt;/s:ModifierGroup>
    ///     &lt;/s:SciChartRadarSurface.ChartModifiers>
    ///     &lt;s:SciChartRadarSurface.RenderableSeries>
    ///         &lt;s:RadarPolygonRenderableSeries DataSeries="{Binding Data.Series1}" 
    ///                                         Fill="#9900CC00" Stroke="#CC00CC00"
    ///                                         StrokeThickness="2"/>
    ///         &lt;s:RadarPolygonRenderableSeries DataSeries="{Binding Data.Series2}" 
    ///                                         Fill="#99f19919" 
    ///                                         Stroke="#ccf19919"
    ///                                         StrokeThickness="2"/>
    ///         &lt;s:RadarPolygonRenderableSeries DataSeries="{Binding Data.Series3}" 
    ///                                         Fill="#999900CC" Stroke="#CC9900CC"
    ///                                         StrokeThickness="2"/>
    ///     &lt;/s:SciChartRadarSurface.RenderableSeries>
    ///     &lt;s:SciChartRadarSurface.RadarAxes>
    ///         &lt;s:RadarAxis AxisTitle="X Axis Title" 
    ///                      AxisBandsFill="#33ff0000"
    ///                      DrawLabels="True"
    ///                      DrawMinorTicks="True"
    ///                      DrawMajorTicks="True"
    ///                      DrawMinorGridLines="True"
    ///                      DrawMajorGridLines="True" 
    ///                      DrawMajorBands="True">
    ///         &lt;/s:RadarAxis>
    ///         &lt;s:RadarAxis AxisTitle="Y Axis Title"
    ///                      DrawMinorGridLines="True" 
    ///                      DrawMajorGridLines="True"
    ///                      DrawLabels="True" 
    ///                      DrawMinorTicks="True" 
    ///                      DrawMajorTicks="True"/>
    ///         &lt;s:RadarAxis AxisTitle="X Axis Title" 
    ///                      DrawMinorGridLines="True" 
    ///                      DrawMajorGridLines="True" 
    ///                      DrawLabels="True" 
    ///                      DrawMinorTicks="True" 
    ///                      DrawMajorTicks="True"/>
    ///     &lt;/s:SciChartRadarSurface.RadarAxes>
    /// &lt;/s:SciChartRadarSurface>
    /// ***
    /// </remarks>
    [LicenseProvider(typeof(SciChartSurfaceLicenseProvider))]
    public partial class SciChartRadarSurface : SciChartSurfaceBase, ISciChartRadarSurface
    {
        /// <summary>
        /// Defines the AutoAxisLength DependencyProeprty. Determines whether the Radar Axis uses autoranging or not
        /// </summary>
        public static readonly DependencyProperty AutoAxisLengthProperty = DependencyProperty.Register("AutoAxisLength", typeof (bool), typeof (SciChartRadarSurface), new PropertyMetadata(true));
        /// <summary>
        /// Defines the AutoAxisAngle dependency property. Determines whether the Radar Axis angles are equally spaced 
        /// or whether they are fixed
        /// </summary>
        public static readonly DependencyProperty AutoAxisAngleProperty = DependencyProperty.Register("AutoAxisAngle", typeof (bool), typeof(SciChartRadarSurface), new PropertyMetadata(true));
        /// <summary>
        /// Defines the CentralAxisOffset dependency property. Determines the distance between the central point 
        /// of the radar (X,Y = 0,0) and the start of the first radar Axis
        /// </summary>
        public static readonly DependencyProperty CentralAxisOffsetProperty = DependencyProperty.Register("CentralAxisOffset", typeof (double), typeof (SciChartRadarSurface), new PropertyMetadata(0.0, OnInvalidateSciChartSurface));
        /// <summary>
        /// Defines the AxisAngleOffset dependency property. Determines the angle between the first axis and the horizontal plane,
        /// useful for alignment for aesthetics
        /// </summary>
        public static readonly DependencyProperty AxisAngleOffsetProperty = DependencyProperty.Register("AxisAngleOffset", typeof(double), typeof(SciChartRadarSurface), new PropertyMetadata(0.0, OnInvalidateSciChartSurface));
        /// <summary>
        /// Defines the RenderableSeries DependencyProperty
        /// </summary>
        public static readonly DependencyProperty RenderableSeriesProperty = DependencyProperty.Register("RenderableSeries", typeof(ObservableCollection<IRadarPolygonRenderableSeries>), typeof(SciChartRadarSurface), new PropertyMetadata(default(ObservableCollection<IRadarPolygonRenderableSeries>), OnRenderableSeriesChanged));
        /// <summary>
        /// Defines the RadarAxes Dependency Property.
        /// </summary>
        public static readonly DependencyProperty RadarAxesProperty = DependencyProperty.Register("RadarAxes", typeof(ObservableCollection<RadarAxis>), typeof(SciChartRadarSurface), new PropertyMetadata(default(ObservableCollection<RadarAxis>), OnRadarAxesChanged));
        /// <summary>
        /// Defines the ChartModifiers Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ChartModifiersProperty = DependencyProperty.Register("ChartModifiers", typeof(ObservableCollection<IRadarChartModifier>), typeof(SciChartRadarSurface), new PropertyMetadata(default(ObservableCollection<IChartModifier>), OnChartModifiersChanged));
       /// <summary>
        /// Defines the SelectedRenderableSeries DependencyProperty
        /// </summary>
        public static readonly DependencyProperty SelectedRenderableSeriesProperty = DependencyProperty.Register("SelectedRenderableSeries", typeof(ObservableCollection<IRadarPolygonRenderableSeries>), typeof(SciChartRadarSurface), new PropertyMetadata(default(ObservableCollection<IRadarPolygonRenderableSeries>)));

        /// <summary>
        /// Creates a new instance of the <see cref="SciChartRadarSurface"/> class
        /// </summary>
        public SciChartRadarSurface()
        {
            // The style key lets the control template for this type be applied instead of the base
            // class template.
            this.DefaultStyleKey = typeof(SciChartRadarSurface);

            // The selection collection is created before the series collection so that series
            // already marked selected can be added to it when the series property callback runs.
            SelectedRenderableSeries = new ObservableCollection<IRadarPolygonRenderableSeries>();
            // SetCurrentValue is used so that these defaults do not replace local values or
            // bindings set later in XAML; the render surface is set first so that series added
            // afterwards are handed to it.
            this.SetCurrentValue(RenderSurfaceProperty, new HighQualityRenderSurface());
            this.SetCurrentValue(RenderableSeriesProperty, new ObservableCollection<IRadarPolygonRenderableSeries>());
            this.SetCurrentValue(ChartModifiersProperty, new ObservableCollection<IRadarChartModifier>());
            this.SetCurrentValue(RadarAxesProperty, new ObservableCollection<RadarAxis>());
        }

        /// <summary>
        /// Gets or sets the collection of currently selected <see cref="IRadarPolygonRenderableSeries"/>
        /// </summary>
        [ShouldNotSerialize]
        public ObservableCollection<IRadarPolygonRenderableSeries> SelectedRenderableSeries
        {
            get { return (ObservableCollection<IRadarPolygonRenderableSeries>) GetValue(SelectedRenderableSeriesProperty); }
            set { SetValue(SelectedRenderableSeriesProperty, value); }
        }

        /// <summary>
        /// Determines whether the series are drawn above the axis. By default this is set to true
        /// </summary>
        public bool DrawSeriesAboveAxis
        {
            get { return (bool) GetValue(DrawSeriesAboveAxisProperty); }
            set { SetValue(DrawSeriesAboveAxisProperty, value); }
        }
        
        /// <summary>
        /// The renderer is taken from the service container in RegisterServices and used on every
        /// draw.
        /// </summary>
        private ISciChartRenderer _renderer;
        private IRenderSurface2D _renderSurface;
        /// <summary>
        /// Set when a redraw has been requested and not yet run, so further Draw events are dropped
        /// until DrawingLoop clears it.
        /// </summary>
        private bool _isPendingNextDraw;
        private ContentControl _seriesHost;
        /// <summary>
        /// Defines the DrawSeriesAboveAxis DependencyProperty
        /// </summary>
        public static readonly DependencyProperty DrawSeriesAboveAxisProperty = DependencyProperty.Register("DrawSeriesAboveAxis", typeof(bool), typeof(SciChartRadarSurface), 
        
            new PropertyMetadata(true,OnDrawSeriesAboveAxisChanged));

        /// <summary>
        /// Determines whether the lengths between the axes are dynamically resized a to the data
        /// </summary>
        public bool AutoAxisLength
        {
            get { return (bool)GetValue(AutoAxisLengthProperty); }
            set { SetValue(AutoAxisLengthProperty, value); }
        }

        /// <summary>
        /// Determines whether the angles between the axes are fixed or equal - AutoAxisAngle = True
        /// </summary>
        public bool AutoAxisAngle
        {
            get { return (bool)GetValue(AutoAxisAngleProperty); }
            set { SetValue(AutoAxisAngleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="ObservableCollection{T}"/> containing all <see cref="IChartModifier"/>. These can
        /// be declared in XAML and added to a <see cref="SciChartSurface"/> or <see cref="SciChartRadarSurface"/>
        /// Behaviours of the chart such as Pan or Zoom are added by declaring <see cref="ChartModifierBase"/> to this
        /// collection.
        /// </summary>
        [ShouldNotSerialize]
        public ObservableCollection<IRadarChartModifier> ChartModifiers
        {
            get { return  (ObservableCollection<IRadarChartModifier>) GetValue(ChartModifiersProperty); }
            set { SetValue(ChartModifiersProperty, value); }
        }

        /// <summary>
        /// Defines the offset from the central X,Y point (0,0) at the center of the Radar Chart.
        /// </summary>
        /// <remarks>
        /// The <see cref="CentralAxisOffset"/> doesn't shift the location on the Y-axis where the series appear, but the whole axis
        /// </remarks>
        public double CentralAxisOffset
        {
            get 
        { return (double) GetValue(CentralAxisOffsetProperty); }
            set
            {
                SetValue(CentralAxisOffsetProperty, value);
            }
        }

        /// <summary>
        /// Defines a collection of <see cref="IRadarPolygonRenderableSeries"/> to display.
        /// </summary>
        [ShouldNotSerialize]
        public ObservableCollection<IRadarPolygonRenderableSeries> RenderableSeries
        {
            get { return  (ObservableCollection<IRadarPolygonRenderableSeries>) GetValue(RenderableSeriesProperty); }
            set { SetValue(RenderableSeriesProperty, value); }
        }

        /// <summary>
        /// Defines the angle offset from the horizplane that the  central X axis appears. All axes are 
        /// offset by the same amount
        /// </summary>
        public double AxisAngleOffset
        {
            get { return (double) GetValue(AxisAngleOffsetProperty); }
            set { SetValue(AxisAngleOffsetProperty, value); }
        }
       
        /// <summary>
        /// Defines the RadarAxisPanel which holds the <see cref="RadarAxis"/> and also provides X and Y offsets
        /// </summary>
        public RadarAxisPanel AxisArea { get; private set; }

        /// <summary>
        /// Gets or sets the Radar Axes on the Radar Chart
        /// </summary>
        [ShouldNotSerialize]
        public ObservableCollection<RadarAxis> RadarAxes
        {
            get { return (ObservableCollection<RadarAxis>) GetValue(RadarAxesProperty); }
            set { SetValue(RadarAxesProperty, value); }
        }
        private void ChartModifiersChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Old modifiers are detached before new ones are attached, so a Replace action leaves
            // only the new modifier on the surface.
            if (e.OldItems != null) foreach (IRadarChartModifier modifier in e.OldItems) DetachChartModifier(modifier);
            if (e.NewItems != null)  foreach (IRadarChartModifier modifier in e.NewItems) this.AttachChartModifier(modifier);
        }
        private void DetachChartModifier(IRadarChartModifier modifier)
        {
            // Parent and services are cleared before OnDetached, so the modifier no longer reaches
            // the surface while it cleans up.
            modifier.ParentSurface = null;
            modifier.Services = null;
            this.DetachEntityModifier(modifier);
            modifier.OnDetached();
        }
        private void AttachChartModifier(IRadarChartModifier modifier)
        {
            // Parent and services are set before OnAttached, so the modifier can use them as soon
            // as it is attached.
            modifier.ParentSurface = this;
            modifier.Services = this.Services; 
            this.AttachEntityModifier(modifier);
            modifier.OnAttached();
        }
        /// <summary>
        /// Handles item changes in the RenderableSeries collection; removed series are unhooked and
        /// taken off the render surface, added series are hooked and drawn.
        /// </summary>
        private void RadarAxisSeriesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                foreach (var series in e.OldItems)
                {
                    var modifier = (IRadarPolygonRenderableSeries)series;

                    modifier.SelectionChanged -= this.OnRenderableSeriesIsSelectedChanged;
                    modifier.Services = null;
                    modifier.ParentSurface = null;
                    // A removed series is also dropped from the selection so the selection never
                    // holds a series that is no longer on the chart.
                    if (SelectedRenderableSeries.Contains(modifier))
                        SelectedRenderableSeries.Remove(modifier);

                    // With no render surface yet, the series are only hooked up here; they are
                    // added to a render surface when one is assigned.
                    var renderSurface = this._renderSurface;
                    if (renderSurface == null) { continue; }
                    renderSurface.RemoveSeries(modifier as FrameworkElement);
                }
            if (e.NewItems != null)
                foreach (var series in e.NewItems)
                {
                    var modifier = (IRadarPolygonRenderableSeries) series;

                    modifier.ParentSurface = this;
                    // Unsubscribing first makes the later subscription idempotent, so a series
                    // added twice does not raise the selection handler twice.
                    modifier.SelectionChanged -= this.OnRenderableSeriesIsSelectedChanged;
                    // A series that arrives already selected is added to the selection once, since
                    // no SelectionChanged event will report it.
                    if (modifier.IsSelected)
                    {
                        if (!this.SelectedRenderableSeries.Contains(modifier))
                            this.SelectedRenderableSeries.Add(modifier);
                    }
                        
                    modifier.Services = this.Services;
                    modifier.SelectionChanged += this.OnRenderableSeriesIsSelectedChanged; 
                    var renderSurface = this._renderSurface;
                    if (renderSurface == null) { continue; }
                    renderSurface.AddSeries(modifier as FrameworkElement);
                }

            // An empty event args is passed because this is a collection change, not a property
            // change; the callback only needs the surface to redraw.
            OnInvalidateSciChartSurface(this, new DependencyPropertyChangedEventArgs());
        }

        private void RadarAxesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
           
            if(e.OldItems!=null)
                foreach (IAxis axis in e.OldItems)
                    DetachAxis(axis);

            if (e.NewItems != null)
                foreach (IAxis axis in e.NewItems)
                    AttachAxis(axis);

            OnInvalidateSciChartSurface(this, new DependencyPropertyChangedEventArgs());
       }

        /// <summary>
        /// Does nothing until the template has been applied; OnApplyTemplate attaches every axis
        /// again once AxisArea exists.
        /// </summary>
        private void AddAxisToPanel(IAxis axis)
        {
            var panel = AxisArea;
            if (panel == null) { return; }
            var visual = (UIElement)axis;
            if (!(panel.Children.Contains(visual)))
            {
                var radarAxis = (RadarAxis) axis;
                // Both the axis and its title are inserted at index 0, so the title ends up before
                // the axis and both sit before any later children in the panel.
                panel.Children.Insert(0, visual);
                var titleLabel = radarAxis.GetAxisTitle();
                panel.Children.Insert(0, titleLabel);
            }
        }

        private void RemoveAxisFromPanel(IAxis axis)
        {
            RadarAxis radarAxis = default(RadarAxis);
            var panel = AxisArea;
            if (panel != null)
            {
                var visual = (UIElement)axis;
                panel.Children.Remove(visual);
                radarAxis = (RadarAxis) axis;
                panel.Children.Remove(radarAxis.GetAxisTitle());
            }
        }

        private void AttachAxis(IAxis axis)
        {
            var radarAxis = (RadarAxis)axis;

            radarAxis.ParentSurface = this;
            // Radar axes are all treated as value axes; none is used as an X axis.
            axis.IsXAxis = false;

            // The axis is removed first and then added, so attaching an axis twice never puts it
            // into the panel twice; updates are suspended so the axis does not redraw in between.
            using (axis.SuspendUpdates())
            {
                this.RemoveAxisFromPanel(axis);
                AddAxisToPanel(axis);
            }
        }

        private void DetachAxis(IAxis axis)
        {
            this.RemoveAxisFromPanel(axis);
    
            ((IAxisCore)axis).Services = null;
            axis.ParentSurface = null;
        }

        /// <summary>
        /// Implementation of standard Windows.UI.Controls.Control.OnApplyTemplate. Finds control template components.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Both template parts are required; a template without them fails here instead of when
            // drawing.
            this.AxisArea = this.GetAndAssertTemplateChild<RadarAxisPanel>("RadarAxisPanel");
            this._seriesHost = this.GetAndAssertTemplateChild<ContentControl>(StringResources.GetString(19043));

            // Axes and modifiers added before the template existed could not be placed in the
            // panel or root grid, so they are attached again here.
            var axes = this.RadarAxes;
            if(axes != null)
                axes.ForEachDo(this.AttachAxis);
            var modifiers = this.ChartModifiers;
            if(modifiers != null)
                foreach (var modifier in modifiers)
                    AttachChartModifier(modifier);

            new LicenseChecker().Validate<SciChartRadarSurface>(this, (ILicenseProviderFactory)new LicenseProviderFactory());
        }
        /// <summary>
        /// Detaches the specified ChartModifier from the Grid (RootGrid). Hide the Chart Modifier.
        /// </summary>
        /// <param name="modifier">IMainChartModifier</param>
        private void DetachEntityModifier(IRadarChartModifier modifier)
        {
            var modifierControl = modifier as FrameworkElement;

            // Modifiers that are not visual elements have nothing to remove from the root grid.
            if (modifierControl == default(FrameworkElement))
                return;

            if (modifierControl.Parent == RootGrid)
            {
                CanvasExtensions.RemoveChild(RootGrid, modifierControl);
            }
        }

        /// <summary>
        /// Attaches the specified ChartModifier to the Grid (RootGrid). 
        /// </summary>
        /// <param name="modifier">ChartModifierBase</param>
        private void AttachEntityModifier(IRadarChartModifier modifier)
        {
            var modifierControl = modifier as FrameworkElement;

            // Only a modifier that has no parent is added, so one already hosted elsewhere is left
            // where it is; it starts collapsed.
            if (modifierControl != default(FrameworkElement) && modifierControl.Parent == default(FrameworkElement)) 
            {
                modifierControl.Visibility = Visibility.Collapsed;
                CanvasExtensions.AddChild(RootGrid, modifierControl, -1);
            }
        }

        /// <summary>
        /// Keeps SelectedRenderableSeries in step with each series' IsSelected flag.
        /// </summary>
        private void OnRenderableSeriesIsSelectedChanged(object sender, EventArgs e)
        {
            var entity = sender as IRadarPolygonRenderableSeries;

            if (entity == null)
                return;

            if(entity.IsSelected)
            {
                // This relies on the series only raising SelectionChanged when IsSelected actually
                // changes; otherwise a series could be added twice.
                SelectedRenderableSeries.Add(entity);
            }
            else
            {
                SelectedRenderableSeries.Remove(entity);
            }
        }

        /// <summary>
        /// Implementation of the standard IRenderableControl.DoDrawingLoop method
        /// </summary>
        protected override void DoDrawingLoop()
        {
            if (IsDisposed)
            {
                return;
            }

            var renderSurface = this._renderSurface;

            // Drawing is skipped while there is no render surface, it cannot draw yet, or the
            // control is not visible; the next Draw event tries again.
            if (renderSurface == null || !renderSurface.IsValidForDrawing || this.Visibility != Visibility.Visible)
            {
                return;
            }

            try
            {
                using (var rc = renderSurface.GetRenderContext())
                {
                    // Both a failing render loop and a failing render context are passed to
                    // OnRenderFault, so a draw error never leaves this method.
                    try
                    {
                        var errorCode = _renderer.RenderLoop(rc);

                        // A non-success error code is only traced when
                        // DebugWhyDoesntSciChartRender is on; the chart just does not update.
                        if (!SciChart.Charting.Services.RendererErrorCodes.Success.Equals(errorCode))
                        {
                            if (DebugWhyDoesntSciChartRender)
                            {
                                Trace.WriteLine("Renderer Failed: Error Code= " + errorCode);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        OnRenderFault(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                OnRenderFault(ex);
            }
        }

        /// <summary>
        /// Implementation of the standard UIElement.MeasureOverride method. 
        /// </summary>
        /// <param name="availableSize">he available size that parent can give to the child. This size can be infinity if the parent is ScrollViewer.</param>
        /// <returns></returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            // An unbounded width, for example inside a ScrollViewer, is replaced by MinWidth so
            // the chart measures to a finite size; with MinWidth left at 0 this gives a width of
            // 0.
            if (double.IsNaN(availableSize.Width) || double.IsInfinity(availableSize.Width))
            {
                availableSize.Width = this.MinWidth;
            }

            if (double.IsNaN(availableSize.Height) || double.IsInfinity(availableSize.Height))
            {
                availableSize.Height = this.MinHeight;
            }

            return base.MeasureOverride(availableSize);
        }

        /// <summary>
        /// Internal function. Registers services to the IServiceContainer
        /// </summary>
        /// <param name="serviceContainer">The IServiceContainer to register to</param>
        protected override void RegisterServices(IServiceContainer serviceContainer)
        {
            base.RegisterServices(serviceContainer);

            serviceContainer.RegisterService<IRadarChartRenderer>(new RadarChartRenderer(this));
            serviceContainer.RegisterService<ICoordinateCalculatorFactory>(new CoordinateCalculatorFactory());
            serviceContainer.RegisterService<ISciChartRadarSurface>(this);

            // The renderer is read back from the container so that the one used to draw is the
            // registered one.
            _renderer = serviceContainer.GetService<IRadarChartRenderer>();
        }

        /// <summary>
        /// An implementation of the <see cref="DependencyPropertyChangedCallback"/> which is called when the RenderSurface instance has changed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRenderSurfaceDependencyPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnRenderSurfaceDependencyPropertyChanged(e);   
            // Unsubscribe on old RenderSurface object
            var oldSurface = e.OldValue as IRenderSurface2D;

            // The old render surface is unhooked, emptied and disposed, so it keeps neither the
            // series elements nor a reference back to this chart.
            if (oldSurface != null)
            {
                oldSurface.Draw -= RenderSurface_Draw;

                oldSurface.Services = null;
                oldSurface.ClearSeries();

                oldSurface.Dispose();
            }

            // Subscribe on new RenderSurface object
            var newSurface = e.NewValue as IRenderSurface2D;

            if (newSurface != null)
            {
                newSurface.Draw += RenderSurface_Draw;
                newSurface.Services = this.Services;
                if (this.RenderSurfaceStyle != null)
                {
                    newSurface.Style = this.RenderSurfaceStyle;
                }
                // Series added before the render surface existed were not added to any surface, so
                // they are all handed to the new one here.
                if (this.RenderableSeries != null)
                {
                    newSurface.AddSeries(this.RenderableSeries.OfType<FrameworkElement>());
                }
            }

            // The field is only updated at the end, so the series handlers keep using the old
            // surface until the new one is fully set up.
            this._renderSurface = newSurface;
        }

        void RenderSurface_Draw(object sender, DrawEventArgs e)
        {
            if (!this.IsLoaded) { return; }

            // With Immediate priority the Draw event is ignored; drawing is then driven in other
            // ways, such as the export path.
            if (this.RenderPriority == RenderPriority.Immediate) { return; }
          
            // If previous draw operation is in queue (operation status is pending) 
            //  => skip redrawing request
            if (this._isPendingNextDraw)
            {
                return;
            }

            this._isPendingNextDraw = true;

            // If RenderPriority is set to 'Normal' => draw synchronously on the UI thread
            // If RenderPriority is set to 'Low' => queue the drawing through the dispatcher
            if (this.RenderPriority == RenderPriority.Normal)
            {
                DrawingLoop();
                return;
            }

            if (this.RenderPriority == RenderPriority.Low)
            {
                this.Services.GetService<IDispatcherFacade>().BeginInvoke(DrawingLoopCompositionTargetHandler, DispatchPriority.Input);
            }
        }

        /// <summary>
        /// Prepares the surface for export by measuring, arranging and updating layout
        /// </summary>
        protected override void PrepareSurfaceForExport(double width, double height)
        {
            // Only a surface that is not loaded, such as an in-memory export copy, is prepared; a
            // loaded chart on screen is left as it is.
            if (this.IsLoaded) { return; }
            // Resize surface
            var newSize = new Size(width, height);

            // Immediate priority makes Draw events return at once, so the layout passes below are
            // not followed by queued redraws.
            this.RenderPriority = SciChart.Charting.Visuals.RenderPriority.Immediate;

            this.ApplyTemplate();
            this.OnLoad();
           
            // Force update
            this.Measure(newSize);
            this.Arrange(new Rect(new Point(0, 0), newSize));

            using (var helper = this.SuspendUpdates())
            {
                // ResumeTargetOnDispose is false so that ending the suspension does not trigger
                // another redraw of its own.
                helper.ResumeTargetOnDispose = false;
                this.UpdateLayout();
            }
            
            //  perform update again for HighQualityRenderSurface because in this case elements are drawn on another surface
            this.InvalidateElement();
            using (var helper = this.SuspendUpdates())
            {
                helper.ResumeTargetOnDispose = false;
                this.UpdateLayout();
            }

            this.InvalidateElement();

            using (var helper = this.SuspendUpdates())
            {
                helper.ResumeTargetOnDispose = false;
                this.UpdateLayout();
            }
            
        }

        /// <summary>
        /// Creates a clone or copy of the SciChartSurface instance used for exporting to PNG, Bitmap file etc
        /// </summary>
        /// <param name="newSize">The updated size after render</param>
        /// <returns>A copy of the SciChartSurface used for various purposes, such as Export to PNG</returns>
        protected override SciChartSurfaceBase CreateCloneOfSurfaceInMemory(Size newSize)
        {
            var clone = (SciChartRadarSurface) base.CreateCloneOfSurfaceInMemory(newSize);
            // The same factor scales titles, tick labels, the legend and stroke thickness, so the
            // exported copy keeps the on-screen proportions at the new size.
            var scaleFactor = GetScaleFactorXy(newSize);
            var st = new ScaleTransform(scaleFactor, scaleFactor);
            st.Freeze();
            var labelStyle = new Style(typeof(RadarAxisTitle));
            labelStyle.Setters.Add(new Setter(FrameworkElement.LayoutTransformProperty, st));
            // This assumes the copy has the same axes in the same order as this surface, since
            // axes are matched by index.
            for (int j = 0; j < RadarAxes.Count; j++)
            {
                var cloneAxis = clone.RadarAxes[j];

                // The axis's own flip transform is applied before the scale, so tick labels keep
                // their orientation in the copy.
                var at = RadarAxes[j]._freeSpaceFlipTransform;
               
                var tf = new TransformGroup();

                tf.Children.Add(at);
                tf.Children.Add(st);

                var tickLabelStyle = new Style(typeof(DefaultTickLabel));
                tickLabelStyle.Setters.Add(new Setter(FrameworkElement.LayoutTransformProperty,tf));
                cloneAxis.TitleStyle = RadarAxes[j].TitleStyle;
                //add axis label overrides
              
                cloneAxis.TitleStyle = StyleMerger.ToOverriddenStyle(cloneAxis.TitleStyle, labelStyle);
                cloneAxis.TickLabelStyle = StyleMerger.ToOverriddenStyle(cloneAxis.TickLabelStyle, tickLabelStyle);
            }
            //modifiers
            var mod = ChartModifiers.OfType<RadarLegendModifier>().FirstOrDefault();
            var cloneMod = clone.ChartModifiers.OfType<RadarLegendModifier>().FirstOrDefault();
            if (cloneMod != null && mod != null)
            {
                ScrollViewer.SetHorizontalScrollBarVisibility(cloneMod,ScrollViewer.GetHorizontalScrollBarVisibility(mod));
                ScrollViewer.SetVerticalScrollBarVisibility(cloneMod,ScrollViewer.GetVerticalScrollBarVisibility(mod));
                cloneMod.LegendHost.LayoutTransform = st;
            }

            // Series are matched by index and assumed to be RadarPolygonRenderableSeries in both
            // surfaces.
            for (int i = 0; i < RenderableSeries.Count; i++)
            {
                ((RadarPolygonRenderableSeries) clone.RenderableSeries[i]).DataContext = ((RadarPolygonRenderableSeries) RenderableSeries[i]).DataContext;
              
                clone.RenderableSeries[i].SeriesName = RenderableSeries[i].SeriesName;
                // Stroke thickness is scaled and truncated to a whole number; for example a factor
                // of 1.5 on a thickness of 3 gives 4.
                clone.RenderableSeries[i].StrokeThickness = (int) (scaleFactor*RenderableSeries[i].StrokeThickness);
                clone.RenderableSeries[i].Fill = RenderableSeries[i].Fill;
                clone.RenderableSeries[i].DataSeries = RenderableSeries[i].DataSeries;
            }
            return clone;
        }

        /// <summary>
        /// Prints to PDF, XPS, Printer or file
        /// </summary>
        /// <param name="description"></param>
        public void Print(string description = null)
        {
            // The render priority is saved because PrepareSurfaceForExport sets it to Immediate;
            // it is restored whatever happens.
            var thread = RenderPriority;  
            try
            {
                var width = Width;
                PrintDialog printDialog = new PrintDialog();
                bool? show = printDialog.ShowDialog();
                double height = Height; 

                if (show.GetValueOrDefault())
                {
                    width = printDialog.PrintableAreaWidth;
                    height = printDialog.PrintableAreaHeight; 

                    // Printing is queued on the dispatcher so that it runs after the export
                    // preparation below has sized the surface to the printable area.
                    Dispatcher.BeginInvoke(new Action(() => printDialog.PrintVisual(this, description)));
                    PrepareSurfaceForExport(width, height);
                    
                }
            }
            finally
            {
                RenderPriority = thread;
            }
        }

        /// <summary>
        /// Read XML with type <see cref="UserControl"/> and deserialize data to the type
        /// </summary>
        /// <param name="reader">XmlReader instance</param>
        public void ReadXml(XmlReader reader)
        {
            // Reading stops if the content is not an element or is not named after this type, so
            // unrelated XML is left alone.
            if (reader.MoveToContent() != XmlNodeType.Element) { return; }

            if (reader.LocalName == this.GetType().Name)
            {
                var sciChartSurface = this;
                var xmlReader = reader;

                GenericSerializationHelper<SciChartRadarSurface>.DeserializeProperties(sciChartSurface, xmlReader);

                var theme = reader["Theme"];
                if (theme != null)
                {
                    ThemeManager.SetTheme(this, theme);
                }

                var renderSurfaceType = reader["RenderSurfaceType"];
                if (renderSurfaceType != null)
                {
                    SciChart.Charting.Common.Extensions.RenderSurfaceExtensions.SetRenderSurfaceType(this, renderSurfaceType);
                }

                // After the root attributes are read the reader moves to the first child; an empty
                // root ends the read here.
                if (!reader.Read()) { return; }
            }
            else
            {
                return;
            }

            // Each child element names a property. The three collections are built and assigned
            // whole, so their property callbacks detach the old items and attach the new ones.
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                var name = reader.LocalName;

                if (name == "RenderableSeries")
                {
                    var series = (ObservableCollection<IRadarPolygonRenderableSeries>)Activator.CreateInstance(typeof(ObservableCollection<IRadarPolygonRenderableSeries>));

                    var seriesItems = GenericSerializationHelper<RadarPolygonRenderableSeries>.DeserializeCollection(reader);

                    series.AddRange(seriesItems);

                    this.RenderableSeries = series;
                }
                else if (name == "RadarAxes")
                {
                    var axes = (ObservableCollection<RadarAxis>)Activator.CreateInstance(typeof(ObservableCollection<RadarAxis>));

                    var axesItems = GenericSerializationHelper<RadarAxis>.DeserializeCollection(reader);

                    axes.AddRange(axesItems);

                    this.RadarAxes = axes;
                }
                else if (name == "ChartModifiers")
                {
                    var modifiers = (ObservableCollection<IRadarChartModifier>)Activator.CreateInstance(typeof(ObservableCollection<IRadarChartModifier>));

                    var modifierItems = GenericSerializationHelper<RadarChartModifierBase>.DeserializeCollection(reader);

                    modifiers.AddRange(modifierItems);

                    this.ChartModifiers = modifiers;
                }
                else
                {
                    var obj = (IXmlSerializable)Activator.CreateInstance(TypeResolver.ResolveType(StringResources.GetString(19416)));

                    obj.ReadXml(reader);

                    // Any other element is read into a new object and assigned by reflection to
                    // the property with the same name; an unknown name has no matching property.
                    this.GetType().GetProperty(name).SetValue(this, obj, null);
                }
                // Moves past the element just read so the loop sees the next sibling.
                reader.Read();
            }
        }

        /// <summary>
        /// Write XML for <see cref="UserControl"/> type instance
        /// </summary>
        /// <param name="writer">XmlWriter instance</param>
        public virtual void WriteXml(XmlWriter writer)
        {
            var theme = ThemeManager.GetTheme(this);
            if (theme != null)
            {
                writer.WriteAttributeString("Theme", theme);
            }

            SciChart.Charting.Common.Helpers.XmlSerialization.GenericSerializationHelper<SciChartRadarSurface>.SerializeProperties(this, writer);

            // Only series and modifiers of the concrete serializable types are written; others in
            // the collections are left out of the XML.
            SerializeCollection(RenderableSeries.OfType<RadarPolygonRenderableSeries>(), writer, "RenderableSeries");
            SerializeCollection(RadarAxes, writer, "RadarAxes");
            SerializeCollection(ChartModifiers.OfType<RadarChartModifierBase>(), writer, "ChartModifiers");
        }

        private static void SerializeCollection<T>(IEnumerable<T> collection, XmlWriter writer, string name) where T : DependencyObject, IXmlSerializable
        {
            // A null collection writes no element at all, which ReadXml treats as leaving that
            // property unchanged.
            if (collection == null) { return; }

            writer.WriteStartElement(name);

            GenericSerializationHelper<T>.SerializeCollection(collection, writer);

            writer.WriteEndElement();
        }
    }
}
