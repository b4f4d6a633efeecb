using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml;
using System.Xml.Schema;
using SciChart.Charting.Model.ChartData;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.PaletteProviders;
using SciChart.Charting.Visuals.PointMarkers;
using SciChart.Charting.Visuals.RenderableSeries.Animations;
using SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;
using SciChart.Core.Utility;
using SciChart.Data.Model;
using SciChart.Data.Numerics;
using SciChart.Drawing.Common;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// The base of the 2D series: the data series it draws, the X and Y axes it is drawn against
    /// (by Id), its stroke, resampling and selection, and the drawing and hit-test providers of the
    /// concrete series.
    /// </summary>
    public abstract class BaseRenderableSeries : ContentControl, IRenderableSeries
    {
        public static readonly DependencyProperty DataSeriesProperty = DependencyProperty.Register("DataSeries", typeof(IDataSeries), typeof(BaseRenderableSeries), new PropertyMetadata(null, OnDataSeriesDependencyPropertyChanged));

        public static readonly DependencyProperty XAxisIdProperty = DependencyProperty.Register("XAxisId", typeof(string), typeof(BaseRenderableSeries), new PropertyMetadata(AxisCore.DefaultAxisId, OnInvalidateParentSurface));

        public static readonly DependencyProperty YAxisIdProperty = DependencyProperty.Register("YAxisId", typeof(string), typeof(BaseRenderableSeries), new PropertyMetadata(AxisCore.DefaultAxisId, OnInvalidateParentSurface));

        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register("Stroke", typeof(Color), typeof(BaseRenderableSeries), new PropertyMetadata(Colors.White, OnSeriesInvalidated));

        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register("StrokeThickness", typeof(int), typeof(BaseRenderableSeries), new PropertyMetadata(1, OnSeriesInvalidated));

        public static readonly DependencyProperty StrokeDashArrayProperty = DependencyProperty.Register("StrokeDashArray", typeof(double[]), typeof(BaseRenderableSeries), new PropertyMetadata(null, OnSeriesInvalidated));

        public static readonly DependencyProperty AntiAliasingProperty = DependencyProperty.Register("AntiAliasing", typeof(bool), typeof(BaseRenderableSeries), new PropertyMetadata(true, OnSeriesInvalidated));

        public static readonly DependencyProperty IsDigitalLineProperty = DependencyProperty.Register("IsDigitalLine", typeof(bool), typeof(BaseRenderableSeries), new PropertyMetadata(false, OnSeriesInvalidated));

        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(BaseRenderableSeries), new PropertyMetadata(false, OnIsSelectedChanged));

        public static readonly DependencyProperty IsVisibleProperty = DependencyProperty.Register("IsVisible", typeof(bool), typeof(BaseRenderableSeries), new PropertyMetadata(true, OnIsVisibleChanged));

        public static readonly DependencyProperty ResamplingModeProperty = DependencyProperty.Register("ResamplingMode", typeof(ResamplingMode), typeof(BaseRenderableSeries), new PropertyMetadata(ResamplingMode.Auto, OnInvalidateParentSurface));

        public static readonly DependencyProperty ResamplingPrecisionProperty = DependencyProperty.Register("ResamplingPrecision", typeof(uint), typeof(BaseRenderableSeries), new PropertyMetadata(0u, OnInvalidateParentSurface));

        public static readonly DependencyProperty ZeroLineYProperty = DependencyProperty.Register("ZeroLineY", typeof(double), typeof(BaseRenderableSeries), new PropertyMetadata(0d, OnInvalidateParentSurface));

        public static readonly DependencyProperty DrawNaNAsProperty = DependencyProperty.Register("DrawNaNAs", typeof(LineDrawMode), typeof(BaseRenderableSeries), new PropertyMetadata(LineDrawMode.Gaps, OnInvalidateParentSurface));

        public static readonly DependencyProperty PaletteProviderProperty = DependencyProperty.Register("PaletteProvider", typeof(IPaletteProvider), typeof(BaseRenderableSeries), new PropertyMetadata(null, OnInvalidateParentSurface));

        public static readonly DependencyProperty SeriesAnimationProperty = DependencyProperty.Register("SeriesAnimation", typeof(ISeriesAnimation), typeof(BaseRenderableSeries), new PropertyMetadata(null));

        public static readonly DependencyProperty SelectedSeriesStyleProperty = DependencyProperty.Register("SelectedSeriesStyle", typeof(Style), typeof(BaseRenderableSeries), new PropertyMetadata(null));

        public static readonly DependencyProperty PointMarkerProperty = DependencyProperty.Register("PointMarker", typeof(IPointMarker), typeof(BaseRenderableSeries), new PropertyMetadata(null, OnPointMarkerChanged));

        public static readonly DependencyProperty SelectedPointMarkerProperty = DependencyProperty.Register("SelectedPointMarker", typeof(IPointMarker), typeof(BaseRenderableSeries), new PropertyMetadata(null, OnPointMarkerChanged));

        public static readonly DependencyProperty RolloverMarkerTemplateProperty = DependencyProperty.Register("RolloverMarkerTemplate", typeof(ControlTemplate), typeof(BaseRenderableSeries), new PropertyMetadata(null, OnRolloverMarkerTemplateChanged));

        private IServiceContainer _services;
        private IUniformDataPointWidthProvider _dataPointWidthProvider;
        private DataLabelsDrawingProvider _dataLabelsDrawingProvider;

        protected BaseRenderableSeries()
        {
            DefaultStyleKey = typeof(BaseRenderableSeries);
        }

        public event EventHandler SelectionChanged;

        event EventHandler IRenderableSeriesBase.IsVisibleChanged
        {
            add { _isVisibleChanged += value; }
            remove { _isVisibleChanged -= value; }
        }

        private EventHandler _isVisibleChanged;

        public IDataSeries DataSeries
        {
            get { return (IDataSeries)GetValue(DataSeriesProperty); }
            set { SetValue(DataSeriesProperty, value); }
        }

        public string XAxisId
        {
            get { return (string)GetValue(XAxisIdProperty); }
            set { SetValue(XAxisIdProperty, value); }
        }

        public string YAxisId
        {
            get { return (string)GetValue(YAxisIdProperty); }
            set { SetValue(YAxisIdProperty, value); }
        }

        public Color Stroke
        {
            get { return (Color)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        public int StrokeThickness
        {
            get { return (int)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        public double[] StrokeDashArray
        {
            get { return (double[])GetValue(StrokeDashArrayProperty); }
            set { SetValue(StrokeDashArrayProperty, value); }
        }

        public bool AntiAliasing
        {
            get { return (bool)GetValue(AntiAliasingProperty); }
            set { SetValue(AntiAliasingProperty, value); }
        }

        public bool IsDigitalLine
        {
            get { return (bool)GetValue(IsDigitalLineProperty); }
            set { SetValue(IsDigitalLineProperty, value); }
        }

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        /// <summary>
        /// A hidden series is neither drawn nor ranged.
        /// </summary>
        public new bool IsVisible
        {
            get { return (bool)GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }

        public ResamplingMode ResamplingMode
        {
            get { return (ResamplingMode)GetValue(ResamplingModeProperty); }
            set { SetValue(ResamplingModeProperty, value); }
        }

        public uint ResamplingPrecision
        {
            get { return (uint)GetValue(ResamplingPrecisionProperty); }
            set { SetValue(ResamplingPrecisionProperty, value); }
        }

        public double ZeroLineY
        {
            get { return (double)GetValue(ZeroLineYProperty); }
            set { SetValue(ZeroLineYProperty, value); }
        }

        public LineDrawMode DrawNaNAs
        {
            get { return (LineDrawMode)GetValue(DrawNaNAsProperty); }
            set { SetValue(DrawNaNAsProperty, value); }
        }

        public IPaletteProvider PaletteProvider
        {
            get { return (IPaletteProvider)GetValue(PaletteProviderProperty); }
            set { SetValue(PaletteProviderProperty, value); }
        }

        public ISeriesAnimation SeriesAnimation
        {
            get { return (ISeriesAnimation)GetValue(SeriesAnimationProperty); }
            set { SetValue(SeriesAnimationProperty, value); }
        }

        public Style SelectedSeriesStyle
        {
            get { return (Style)GetValue(SelectedSeriesStyleProperty); }
            set { SetValue(SelectedSeriesStyleProperty, value); }
        }

        public IPointMarker PointMarker
        {
            get { return (IPointMarker)GetValue(PointMarkerProperty); }
            set { SetValue(PointMarkerProperty, value); }
        }

        public IPointMarker SelectedPointMarker
        {
            get { return (IPointMarker)GetValue(SelectedPointMarkerProperty); }
            set { SetValue(SelectedPointMarkerProperty, value); }
        }

        /// <summary>
        /// The template the rollover marker of the series is built from.
        /// </summary>
        public ControlTemplate RolloverMarkerTemplate
        {
            get { return (ControlTemplate)GetValue(RolloverMarkerTemplateProperty); }
            set { SetValue(RolloverMarkerTemplateProperty, value); }
        }

        /// <summary>
        /// The width of the bars of a bar series (<see cref="IBarRenderableSeries"/>), made for the
        /// series on first use; null for other series.
        /// </summary>
        public IUniformDataPointWidthProvider DataPointWidthProvider
        {
            get
            {
                var barSeries = this as IBarRenderableSeries;
                if (_dataPointWidthProvider == null && barSeries != null)
                {
                    _dataPointWidthProvider = CreateDataPointWidthProvider();
                    _dataPointWidthProvider.Init(barSeries);
                }
                return _dataPointWidthProvider;
            }
        }

        /// <summary>
        /// Whether the series has something to draw now (see <see cref="GetIsValidForDrawing"/>).
        /// </summary>
        public bool IsValidForDrawing
        {
            get { return GetIsValidForDrawing(); }
        }

        public IAxis XAxis { get; set; }

        public IAxis YAxis { get; set; }

        public IServiceContainer Services
        {
            get { return _services; }
            set { _services = value; }
        }

        public IRenderPassData CurrentRenderPassData { get; set; }

        public FrameworkElement RolloverMarker { get; protected set; }

        /// <summary>
        /// The hit tester a series sets in its constructor.
        /// </summary>
        public virtual IHitTestProvider HitTestProvider { get; protected set; }

        /// <summary>
        /// The drawing providers a series sets in its constructor, drawn in order.
        /// </summary>
        public virtual IEnumerable<ISeriesDrawingProvider> DrawingProviders { get; protected set; }

        /// <summary>
        /// The surface the series is drawn on, when it is attached to one.
        /// </summary>
        protected ISciChartSurface ParentSurface
        {
            get { return _services != null && _services.HasService<ISciChartSurface>() ? _services.GetService<ISciChartSurface>() : null; }
        }

        public virtual void OnAttached()
        {
            PointMarker?.Attach(this);
            SelectedPointMarker?.Attach(this);
        }

        public virtual void OnDetached()
        {
            PointMarker?.Detach();
            SelectedPointMarker?.Detach();
            CurrentRenderPassData = null;
        }

        void IDrawable.OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            OnDraw(renderContext, renderPassData);
        }

        /// <summary>
        /// Draws the series' points of this frame (see <see cref="InternalDraw"/>).
        /// </summary>
        internal virtual void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            CurrentRenderPassData = renderPassData;
            if (renderPassData?.PointSeries == null || DrawingProviders == null || !GetIsValidForDrawing())
            {
                return;
            }

            InternalDraw(renderContext, renderPassData);
        }

        /// <summary>
        /// Draws the frame with each of the series' drawing providers, then its data labels.
        /// Stacked series hand the frame to the renderer of their group instead.
        /// </summary>
        protected virtual void InternalDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            foreach (var provider in DrawingProviders)
            {
                provider.OnBeginRenderPass(renderContext);
                provider.OnDraw(renderContext, renderPassData);
            }
            EndRenderPass(renderContext, renderPassData);
        }

        /// <summary>
        /// Ends a frame of the series, also when a stacked-series renderer drew it: the pass data
        /// becomes the series' current one and its data labels, when shown, are drawn.
        /// </summary>
        internal void EndRenderPass(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            CurrentRenderPassData = renderPassData;
            var labelSeries = this as IDataLabelProviderSeries;
            if (labelSeries != null && labelSeries.ShowDataLabels && labelSeries.DataLabelProvider != null)
            {
                if (_dataLabelsDrawingProvider == null)
                {
                    _dataLabelsDrawingProvider = new DataLabelsDrawingProvider(this);
                }
                _dataLabelsDrawingProvider.OnBeginRenderPass(renderContext);
                _dataLabelsDrawingProvider.OnDraw(renderContext, renderPassData);
            }
        }

        /// <summary>
        /// Clears the data labels the series keeps, with the memory of their buffers when
        /// <paramref name="releaseMemory"/> is set.
        /// </summary>
        public void Clear(bool releaseMemory = false)
        {
            var labelProvider = (this as IDataLabelProviderSeries)?.DataLabelProvider as PointDataLabelProvider;
            labelProvider?.ClearCaches(releaseMemory);
            _dataLabelsDrawingProvider?.Clear(releaseMemory);
        }

        public virtual SeriesInfo GetSeriesInfo(HitTestInfo hitTestInfo)
        {
            return new XySeriesInfo(this, hitTestInfo);
        }

        public IRange GetYRange(IRange xRange)
        {
            return GetYRange(xRange, false);
        }

        /// <summary>
        /// The Y range of the data inside the X range; with <paramref name="getPositiveRange"/> only
        /// values above zero count (for log axes).
        /// </summary>
        public virtual IRange GetYRange(IRange xRange, bool getPositiveRange)
        {
            var dataSeries = DataSeries;
            return dataSeries == null ? null : dataSeries.GetWindowedYRange(xRange, getPositiveRange);
        }

        public virtual IndexRange GetIndicesRange(IRange xRange)
        {
            var dataSeries = DataSeries;
            return dataSeries == null ? null : dataSeries.GetIndicesRange(xRange);
        }

        public virtual IRange GetXRange()
        {
            var dataSeries = DataSeries;
            return dataSeries == null ? null : dataSeries.XRange;
        }

        public bool ShowsTooltipForModifier(Func<BaseRenderableSeries, bool> func)
        {
            return func(this);
        }

        public IPointMarker GetPointMarker()
        {
            return PointMarker;
        }

        public IPointMarker GetSelectedPointMarker()
        {
            return SelectedPointMarker;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads the properties <see cref="WriteXml"/> writes.
        /// </summary>
        public virtual void ReadXml(XmlReader reader)
        {
            XAxisId = reader.GetAttribute("XAxisId") ?? XAxisId;
            YAxisId = reader.GetAttribute("YAxisId") ?? YAxisId;
            var stroke = reader.GetAttribute("Stroke");
            if (stroke != null)
            {
                Stroke = (Color)ColorConverter.ConvertFromString(stroke);
            }
            var thickness = reader.GetAttribute("StrokeThickness");
            if (thickness != null)
            {
                StrokeThickness = XmlConvert.ToInt32(thickness);
            }
            var isVisible = reader.GetAttribute("IsVisible");
            if (isVisible != null)
            {
                IsVisible = XmlConvert.ToBoolean(isVisible);
            }
        }

        /// <summary>
        /// Writes the axis Ids, stroke and visibility of the series as attributes.
        /// </summary>
        public virtual void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("XAxisId", XAxisId);
            writer.WriteAttributeString("YAxisId", YAxisId);
            writer.WriteAttributeString("Stroke", Stroke.ToString());
            writer.WriteAttributeString("StrokeThickness", XmlConvert.ToString(StrokeThickness));
            writer.WriteAttributeString("IsVisible", XmlConvert.ToString(IsVisible));
        }

        /// <summary>
        /// Whether the series has something to draw: it is visible and has data. A series that
        /// needs more (a visible stroke, a colour map) adds its own conditions.
        /// </summary>
        protected virtual bool GetIsValidForDrawing()
        {
            var dataSeries = DataSeries;
            return IsVisible && dataSeries != null && dataSeries.HasValues;
        }

        /// <summary>
        /// The provider of the bar width of a bar series; error bars measure it their own way.
        /// </summary>
        protected virtual IUniformDataPointWidthProvider CreateDataPointWidthProvider()
        {
            return new UniformDataPointWidthProvider();
        }

        /// <summary>
        /// The surface the series is drawn on, or null.
        /// </summary>
        public ISciChartSurface GetParentSurface()
        {
            return ParentSurface;
        }

        /// <summary>
        /// The angle by which the series' fills are turned: a quarter turn when the X axis is
        /// vertical, so gradients run along the bars.
        /// </summary>
        public double GetChartRotationAngle(IRenderPassData renderPassData)
        {
            return renderPassData != null && renderPassData.IsVerticalChart ? 90d : 0d;
        }

        public double GetChartRotationAngle()
        {
            return GetChartRotationAngle(CurrentRenderPassData);
        }

        /// <summary>
        /// The coordinate of <see cref="ZeroLineY"/> on the series' Y axis in the current frame.
        /// </summary>
        public double GetYZeroCoord()
        {
            var yCalculator = CurrentRenderPassData?.YCoordinateCalculator;
            return yCalculator != null ? yCalculator.GetCoordinate(ZeroLineY) : 0d;
        }

        /// <summary>
        /// Throws when the points of the current frame are not of the type the series draws;
        /// <paramref name="message"/> formats the data series type, the series type and the
        /// expected type.
        /// </summary>
        public void AssertPointSeriesType<TPointSeries>(string message) where TPointSeries : IPointSeries
        {
            var pointSeries = CurrentRenderPassData?.PointSeries;
            if (pointSeries != null && !(pointSeries is TPointSeries))
            {
                throw new InvalidOperationException(string.Format(message ?? "{0} {1} {2}", DataSeries?.GetType().Name, GetType().Name, typeof(TPointSeries).Name));
            }
        }

        /// <summary>
        /// The width in pixels of each of <paramref name="barsAmount"/> bars that share the space
        /// between neighbouring points, of which they take <paramref name="widthFraction"/>.
        /// </summary>
        public int GetDatapointWidth(ICoordinateCalculator<double> xCoordinateCalculator, IPointSeries pointSeries, double barsAmount, double widthFraction)
        {
            var count = pointSeries.Count;
            if (count < 2 || barsAmount <= 0)
            {
                return 0;
            }

            var xValues = new XValueProvider(pointSeries, xCoordinateCalculator is ICategoryCoordinateCalculator);
            var span = Math.Abs(xCoordinateCalculator.GetCoordinate(xValues[count - 1]) - xCoordinateCalculator.GetCoordinate(xValues[0]));
            return (int)(span / (count - 1) * widthFraction / barsAmount);
        }

        /// <summary>
        /// Whether a value lies between two bounds, both included.
        /// </summary>
        internal static bool CheckIsInBounds(double value, double lowerBound, double upperBound)
        {
            return value >= lowerBound && value <= upperBound;
        }

        /// <summary>
        /// Redraws the surface the series is on.
        /// </summary>
        public virtual void OnInvalidateParentSurface()
        {
            ParentSurface?.InvalidateElement();
        }

        /// <summary>
        /// Redraws after a change of the named property, which the drawing providers are told of
        /// first, since they may cache something for it.
        /// </summary>
        public void OnInvalidateParentSurface(string propertyName)
        {
            if (propertyName != null)
            {
                DrawingProviders?.ToList().ForEach(p => p.OnNotifySeriesPropertyChanged(propertyName));
            }
            OnInvalidateParentSurface();
        }

        protected static void OnInvalidateParentSurface(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((BaseRenderableSeries)d).OnInvalidateParentSurface();
        }

        protected static void OnSeriesInvalidated(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((BaseRenderableSeries)d).OnInvalidateParentSurface(e.Property.Name);
        }

        protected static void OnInvalidateElement(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((BaseRenderableSeries)d).OnInvalidateParentSurface();
        }

        /// <summary>
        /// Shows or hides the data labels of the series; hidden labels are cleared.
        /// </summary>
        protected static void OnShowDataLabelsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var series = (BaseRenderableSeries)d;
            if (!(bool)e.NewValue)
            {
                series.Clear();
            }
            series.OnInvalidateParentSurface();
        }

        /// <summary>
        /// Detaches the old label provider from the series and attaches the new one.
        /// </summary>
        protected static void OnDataLabelProviderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var series = (BaseRenderableSeries)d;
            (e.OldValue as IDataLabelProvider)?.OnDetached();
            (e.NewValue as IDataLabelProvider)?.OnAttached(series);
            series._dataLabelsDrawingProvider?.Clear();
            series.OnInvalidateParentSurface();
        }

        /// <summary>
        /// Builds the rollover marker from <see cref="RolloverMarkerTemplate"/>.
        /// </summary>
        protected virtual void CreateRolloverMarker()
        {
            var template = RolloverMarkerTemplate;
            RolloverMarker = template != null ? PointMarkers.PointMarker.CreateFromTemplate(template, this) : null;
        }

        /// <summary>
        /// Takes a new data series: the surface hands it to its viewport, and the surface is redrawn.
        /// Series that draw one kind of data reject the others here.
        /// </summary>
        protected virtual void OnDataSeriesDependencyPropertyChanged(IDataSeries oldDataSeries, IDataSeries newDataSeries)
        {
            var surface = ParentSurface as SciChartSurface;
            if (surface != null)
            {
                surface.OnRenderableSeriesDataSeriesChanged(this, oldDataSeries, newDataSeries);
            }
            OnInvalidateParentSurface();
        }

        private static void OnDataSeriesDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((BaseRenderableSeries)d).OnDataSeriesDependencyPropertyChanged(e.OldValue as IDataSeries, e.NewValue as IDataSeries);
        }

        private static void OnRolloverMarkerTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((BaseRenderableSeries)d).CreateRolloverMarker();
        }

        private static void OnIsSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var series = (BaseRenderableSeries)d;
            series.SelectionChanged?.Invoke(series, EventArgs.Empty);
            series.OnInvalidateParentSurface();
        }

        private static void OnIsVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var series = (BaseRenderableSeries)d;
            series._isVisibleChanged?.Invoke(series, EventArgs.Empty);
            series.OnInvalidateParentSurface();
        }

        private static void OnPointMarkerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var series = (BaseRenderableSeries)d;
            (e.OldValue as IPointMarker)?.Detach();
            if (series.ParentSurface != null)
            {
                (e.NewValue as IPointMarker)?.Attach(series);
            }
            series.OnInvalidateParentSurface();
        }
    }
}
