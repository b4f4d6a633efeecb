using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Media;
using SciChart.Charting.Common.Databinding;
using SciChart.Charting.Common.Helpers.PropertyAttributes;
using SciChart.Charting.Licensing;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Plots a Band Series on a <see cref="SciChartSurface"/>. For the equivalent <see cref="RenderableSeriesViewModelBase"/>, see <see cref="T:SciChart.Charting.Model.ChartSeries.BandSeriesViewModel"/>
    /// </summary>
    /// <remarks>
    /// A BandRenderableSeries is a 
    /// <see cref="BaseRenderableSeries" />
    /// which requires a <see cref="IXyyDataSeries{TX,TY1,TY2}" /> DataSeries as DataSeries input. 
    /// <para>For more information about RenderableSeries in SciChart v2.x, see the <seealso cref="BaseRenderableSeries"/>, class reference </para>
    /// </remarks>
    [LicenseProvider(typeof(RenderableSeriesQuasaliaLicenseProvider))]
    public class FastBandRenderableSeries : BaseRenderableSeries, IDataLabelProviderSeries
    {
        public static readonly DependencyProperty ShowDataLabelsProperty = DependencyProperty.Register("ShowDataLabels", typeof(bool), typeof(FastBandRenderableSeries), new PropertyMetadata(false, OnShowDataLabelsChanged));
        public static readonly DependencyProperty DataLabelProviderProperty = DependencyProperty.Register("DataLabelProvider", typeof(IDataLabelProvider), typeof(FastBandRenderableSeries), new PropertyMetadata(null, OnDataLabelProviderChanged));

        public static readonly DependencyProperty StrokeY1Property = DependencyProperty.Register("StrokeY1", typeof(Color), typeof(FastBandRenderableSeries), new PropertyMetadata(default(Color), OnInvalidateParentSurface));
        public static readonly DependencyProperty FillY1Property = DependencyProperty.Register("FillY1", typeof(Color), typeof(FastBandRenderableSeries), new PropertyMetadata(default(Color), OnInvalidateParentSurface));
        /// <summary>
        /// Fill and FillY1 color the band area, and which one applies depends on which line is on
        /// top. The default Color is fully transparent, so an unset fill draws nothing.
        /// </summary>
        public static readonly DependencyProperty FillProperty = DependencyProperty.Register("Fill", typeof(Color), typeof(FastBandRenderableSeries), new PropertyMetadata(default(Color), OnInvalidateParentSurface));
        /// <summary>
        /// Null gives a solid pen for the Y1 line.
        /// </summary>
        public static readonly DependencyProperty StrokeDashArrayY1Property = DependencyProperty.Register("StrokeDashArrayY1", typeof(double[]), typeof(FastBandRenderableSeries), new PropertyMetadata(null, OnInvalidateParentSurface));
        private FrameworkElement _rolloverMarkerY1;
        private IHitTestProvider _hitTestProvider;
        private IEnumerable<ISeriesDrawingProvider> _drawingProviders;

        public FastBandRenderableSeries()
        {
            DefaultStyleKey = typeof(FastBandRenderableSeries);

            // Default data label provider
            SetCurrentValue(DataLabelProviderProperty, new BandDataLabelProvider());

            HitTestProvider = new BandSeriesHitTestProvider(this);
            // Providers run in the order listed. The band is drawn first, then markers on the Y
            // points, then markers on the Y1 points, so both marker sets sit on top of the filled
            // area.
            DrawingProviders = new ISeriesDrawingProvider[]
            {
                new BandSeriesDrawingProvider(this),
                new PointMarkerDrawingProvider<XyyPoint2DSeries>(this, (p) => p.YValues),
                new PointMarkerDrawingProvider<XyyPoint2DSeries>(this, (p) => p.Y1Values)
            };
        }

        /// <summary>
        /// Gets or sets whether Data-point labels are shown on this series. Set DataLabelProvider to customize
        /// </summary>
        public bool ShowDataLabels
        {
            get { return (bool)GetValue(ShowDataLabelsProperty); }
            set { SetValue(ShowDataLabelsProperty, value); }
        }

        /// <summary>
        /// Gets the <see cref="IDataLabelProvider"/> for data-label customization / formatting
        /// </summary>
        public IDataLabelProvider DataLabelProvider
        {
            get { return (IDataLabelProvider)GetValue(DataLabelProviderProperty); }
            set { SetValue(DataLabelProviderProperty, value); }
        }

        /// <summary>
        /// Gets or sets the dash and no-dash properties of the StrokeY1 pen. Set to null for a solid pen
        /// </summary>
        /// <remarks>See <see cref="Shape.StrokeDashArray"/> property</remarks>
        [TypeConverter(typeof(StringToDoubleArrayTypeConverter))]
        public double[] StrokeDashArrayY1
        {
            get { return (double[])GetValue(StrokeDashArrayY1Property); }
            set { SetValue(StrokeDashArrayY1Property, value); }
        }

        /// <summary>
        /// Gets or sets the Stroke <see cref="Color"/> of the outline of the Y1 part of the Band
        /// </summary>
        public Color StrokeY1
        {
            get { return (Color)GetValue(StrokeY1Property); }
            set { SetValue(StrokeY1Property, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="Brushes"/> of the Band interior. This can have transparency for an overlay effect
        /// </summary>
        public Color Fill
        {
            get { return (Color)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="Brushes"/> of the Band interior. This can have transparency for an overlay effect
        /// </summary>
        public Color FillY1
        {
            get { return (Color)GetValue(FillY1Property); }
            set { SetValue(FillY1Property, value); }
        }

        /// <summary>
        /// The rollover marker is built at runtime from RolloverMarkerTemplate, so it is left out
        /// of serialization.
        /// </summary>
        [ShouldNotSerialize]
        public FrameworkElement RolloverMarkerY1
        {
            get { return _rolloverMarkerY1; }
            private set { _rolloverMarkerY1 = value; }
        }

        protected override void CreateRolloverMarker()
        {
            base.CreateRolloverMarker();
            // The base call creates the rollover marker for the Y line. This adds a second one
            // from the same template for the Y1 line.
            RolloverMarkerY1 = PointMarkers.PointMarker.CreateFromTemplate(RolloverMarkerTemplate, this);
        }

        public override IHitTestProvider HitTestProvider
        {
            get { return _hitTestProvider; }
            protected set { _hitTestProvider = value; }
        }

        public override IEnumerable<ISeriesDrawingProvider> DrawingProviders
        {
            get { return _drawingProviders; }
            protected set { _drawingProviders = value; }
        }

        /// <summary>
        /// Decides whether anything visible would be drawn. Drawing goes ahead when either line has
        /// a non-transparent color and the thickness is above zero, when either fill is
        /// non-transparent, or when a point marker is set.
        /// </summary>
        protected override bool GetIsValidForDrawing()
        {
            bool isValid = base.GetIsValidForDrawing();

            if (!isValid)
            {
                return false;
            }

            var stroke = Stroke;
            var strokeY1 = StrokeY1;
            // Both stroke colors count, so a band whose Stroke is transparent but whose StrokeY1
            // is visible is still drawn. A StrokeThickness of zero rules out every stroke,
            // whatever the colors.
            var hasStroke = (stroke.A > 0 || strokeY1.A > 0) && StrokeThickness > 0;
            if (hasStroke == false)
            {
                // With no visible stroke, the fills decide instead. A band with only a filled area
                // between the lines still counts as drawable.
                stroke = Fill;
                strokeY1 = FillY1;
                hasStroke = stroke.A > 0 || strokeY1.A > 0;
            }

            // We can ignore some values if the band series draw point markers
            if (hasStroke == false)
            {
                // With nothing visible in the lines or the fills, the series is drawn only for its
                // point markers. It is skipped entirely when PointMarker is null.
                return PointMarker != null;
            }

            return true;
        }

        /// <summary>
        /// Rejects any new data series that does not implement IXyyDataSeries, since drawing, hit
        /// testing and labels all need two Y values per point. Null is let through so the series
        /// can be cleared.
        /// </summary>
        protected override void OnDataSeriesDependencyPropertyChanged(IDataSeries oldDataSeries, IDataSeries newDataSeries)
        {
            if (newDataSeries != null && !(newDataSeries is IXyyDataSeries))
            {
                // The message passes this series' type name as argument 0 and the interface as
                // argument 1.
                throw new System.InvalidOperationException(string.Format("Only DataSeries of type {0} or a derived class should be given as DataSeries for this series of type {1}", this.GetType().Name, typeof(IXyyDataSeries)));
            }

            // The base handler runs only after the check passes, so a rejected series never
            // reaches it.
            base.OnDataSeriesDependencyPropertyChanged(oldDataSeries, newDataSeries);
        }
    }
}
