using System.Collections.Generic;
using System.Windows;
using SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;
using SciChart.Data.Numerics;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// The Xy Scatter/Point Renderable Series is used to draw points with custom point markers in FastScatterRenderableSeries see 
    /// <see cref="SciChart.Charting.Visuals.SciChartSurface.RenderableSeries">RenderableSeries Collection</see>.<para/>
    /// </summary>
    /// <example>
    /// To define a <see cref="XyScatterRenderableSeries"/> with points, create a <see cref="XyDataSeries{X,Y}.XyDataSeries()"/>, append points,
    /// then define a <see cref="XyScatterRenderableSeries"/> and set the <see cref="XyScatterRenderableSeries.PointMarker"/> property to a custom instance of 
    /// one of the classes deriving <see cref="IPointMarker"/>. 
    /// Finally, add the <see cref="XyScatterRenderableSeries"/> to the RenderableSeriesCollection. 
    /// Attach your dataseries to the chart using <see cref="SciChartSurface.RenderableSeries"/> and it will be drawn as points with marker.
    /// <code>
    /// var xyScatterSeries = new XyScatterRenderableSeries();
    /// xyScatterSeries.PointMarker = new EllipsePointMarker { Width = 3, Height = 3, Stroke = Colors.Blue, StrokeThickness = 2, Fill = Colors.White };
    /// sciChart.RenderableSeries.Add(xyScatterSeries);
    /// </code>
    /// <see cref="IPointMarker"/>
    /// </example>
    /// <seealso cref="IRenderableSeries"/>
    /// <seealso cref="BaseRenderableSeries"/>
    [LicenseProvider(typeof(Licensing.RenderableSeriesQuasaliaLicenseProvider))]
    public class XyScatterRenderableSeries : BaseRenderableSeries, IDataLabelProviderSeries
    {
        private IHitTestProvider _hitTestProvider;
        private IEnumerable<ISeriesDrawingProvider> _drawingProviders;

        /// <summary>
        /// Initializes a new instance of the <see cref="XyScatterRenderableSeries"/> class.
        /// </summary>
        public XyScatterRenderableSeries()
        {
            // Makes the theme apply this type's default style rather than the base class style.
            DefaultStyleKey = typeof (XyScatterRenderableSeries);

            SetCurrentValue(ResamplingModeProperty, ResamplingMode.None);
            // SetCurrentValue, unlike SetValue, does not create a local value, so a style or
            // binding that sets the mode still takes effect. None keeps every point, because each
            // one is drawn as its own marker.
            SetCurrentValue(DataLabelProviderProperty, new PointDataLabelProvider());
            // Both providers take this series, so each series needs its own instances.
            HitTestProvider = new ScatterSeriesHitTestProvider(this);
            DrawingProviders = new[] { new PointMarkerDrawingProvider(this) };
        }

        /// <summary>
        /// Gets or sets whether to show point labels (X1, Y1), (X2, Y2) etc.
        /// </summary>
        public bool ShowDataLabels
        {
            // Defaults to false. A change runs OnSeriesInvalidated, which is registered in the
            // property metadata.
            get { return (bool) GetValue(ShowDataLabelsProperty); }
            set { SetValue(ShowDataLabelsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the DataLabelProvider for the XyScatterRenderableSeries
        /// </summary>
        public IDataLabelProvider DataLabelProvider
        {
            // Callers can set this to null, which is the registered default.
            get { return (IDataLabelProvider) GetValue(DataLabelProviderProperty); }
            set { SetValue(DataLabelProviderProperty, value); }
        }

        /// <summary>
        /// Gets or sets the IHitTestProvider which determines how tooltips/gesture hit-tests work
        /// </summary>
        public override IHitTestProvider HitTestProvider
        {
            get { return _hitTestProvider; }
            // Only this class or a subclass can replace the provider. The constructor always
            // assigns it, so it is set unless a subclass replaces it with null.
            protected set { _hitTestProvider = value; }
        }

        /// <summary>
        /// The collection of <see cref="ISeriesDrawingProvider"/> which determines if drawing a point with a marker,
        /// or just a marker
        /// </summary>
        public override IEnumerable<ISeriesDrawingProvider> DrawingProviders
        {
            get { return _drawingProviders; }
            protected set { _drawingProviders = value; }
        }

        /// <summary>
        /// The identifier for the ShowDataLabels dependency property. 
        /// </summary>
        public static readonly DependencyProperty ShowDataLabelsProperty = DependencyProperty.Register(
            "ShowDataLabels", typeof(bool), typeof(XyScatterRenderableSeries), new PropertyMetadata(false, OnSeriesInvalidated));

        /// <summary>
        /// The identifier for the DataLabelProvider dependency property. 
        /// </summary>
        public static readonly DependencyProperty DataLabelProviderProperty = DependencyProperty.Register(
            "DataLabelProvider", typeof(IDataLabelProvider), typeof(XyScatterRenderableSeries), new PropertyMetadata(null, OnInvalidateElement));
    }
}
