using System.Windows;
using System.Windows.Media;
using SciChart.Charting.Model;
using SciChart.Charting.Model.ChartData;
using SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders;
using SciChart.Core.Framework;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Represents an abstract base class for all box-plot renderable series, which are those with an x-y coordinate such as <see cref="BoxPlotRenderableSeries"/>
    /// </summary>
    [LicenseProviderAttribute(typeof(SciChart.Charting.Licensing.RenderableSeriesQuasaliaLicenseProvider))]
    public abstract class BaseBoxPlotRenderableSeries : BaseRenderableSeries, IBarRenderableSeries, IRenderableSeries, IDataLabelProviderSeries
    {
        /// <summary>
        /// Defines the ShowDataLabels DependencyProperty
        /// </summary>
        public static readonly DependencyProperty ShowDataLabelsProperty;

        /// <summary>
        /// Defines the DataLabelProvider DependencyProperty
        /// </summary>
        public static readonly DependencyProperty DataLabelProviderProperty;

        /// <summary>
        /// Defines the DataPointWidth DependencyProperty
        /// </summary>
        public static readonly DependencyProperty DataPointWidthProperty;

        /// <summary>
        /// Defines the Fill DependencyProperty
        /// </summary>
        public static readonly DependencyProperty FillProperty;

        private int lastBarWidth;

        /// <summary>
        /// The properties are registered once per type, and each change callback routes to a shared
        /// handler in BaseRenderableSeries.
        /// </summary>
        static BaseBoxPlotRenderableSeries()
        {
            ShowDataLabelsProperty = DependencyProperty.Register(StringResources.GetString(111), typeof(bool), typeof(BaseBoxPlotRenderableSeries), new PropertyMetadata(false, BaseRenderableSeries.OnShowDataLabelsChanged));
            DataLabelProviderProperty = DependencyProperty.Register(StringResources.GetString(392), typeof(IDataLabelProvider), typeof(BaseBoxPlotRenderableSeries), new PropertyMetadata(null, BaseRenderableSeries.OnDataLabelProviderChanged));
            // The default of 0.2 is read as a relative width, because DataPointWidthMode is always
            // Relative for this series. For example, with points one data unit apart, each box
            // spans about 0.2 of that gap.
            DataPointWidthProperty = DependencyProperty.Register(StringResources.GetString(123), typeof(double), typeof(BaseBoxPlotRenderableSeries), new PropertyMetadata(0.2, BaseRenderableSeries.OnInvalidateParentSurface));
            // The default fill is a fully transparent brush rather than null. Because of that,
            // GetIsValidForDrawing passes by default even when no stroke is visible.
            FillProperty = DependencyProperty.Register(StringResources.GetString(124), typeof(Brush), typeof(BaseBoxPlotRenderableSeries), new PropertyMetadata(new SolidColorBrush(Color.FromArgb(0, 0, 0, 0)), BaseRenderableSeries.OnInvalidateParentSurface));
        }

        /// <summary>
        /// Gets or sets the width of data-points in Data-Units on the renderable series
        /// </summary>
        public virtual double DataPointWidth
        {
            get { return (double) GetValue(DataPointWidthProperty); }
            set { SetValue(DataPointWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether this bar chart type should display DataLabels
        /// </summary>
        public bool ShowDataLabels
        {
            get { return (bool) GetValue(ShowDataLabelsProperty); }
            set { SetValue(ShowDataLabelsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the DataLabelProvider that will be used on this bar-chart. This controls which data-labels are shown
        /// at each point
        /// </summary>
        public IDataLabelProvider DataLabelProvider
        {
            get { return (IDataLabelProvider) GetValue(DataLabelProviderProperty); }
            set { SetValue(DataLabelProviderProperty, value); }
        }

        /// <summary>
        /// Gets or sets the last bar width
        /// </summary>
        public int LastBarWidth
        {
            get { return lastBarWidth; }
            set { lastBarWidth = value; }
        }

        /// <summary>
        /// Gets or sets the colour with which to draw the background to this bar series
        /// </summary>
        public Brush Fill
        {
            get { return (Brush) GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }
        
        /// <summary>
        /// This mode is fixed, so DataPointWidth is always taken relative to point spacing and
        /// never as an absolute size.
        /// </summary>
        DataPointWidthMode IBarRenderableSeries.DataPointWidthMode
        {
            get
            {
                return DataPointWidthMode.Relative;
            }
        }

        /// <inheritdoc />
        public override SeriesInfo GetSeriesInfo(HitTestInfo hitTestInfo)
        {
            return new BoxPlotSeriesInfo(this, hitTestInfo);
        }

        /// <summary>
        /// Gets whether the renderable series is valid for drawing. If invalid, <see cref="BaseRenderableSeries.OnDraw"/> will not be called
        /// </summary>
        protected override bool GetIsValidForDrawing()
        {
            // Any check that fails in the base class stops drawing before the stroke and fill
            // rules below are looked at.
            bool canDraw = base.GetIsValidForDrawing();

            if (!canDraw)
            {
                return false;
            }
            // A stroke needs both a positive thickness and a non-zero alpha to be visible. If
            // either is zero, only the fill can make the series drawable.
            if (StrokeThickness > 0 && Stroke.A > 0)
            {
                return true;
            }

            // Without a visible stroke, a fill is required
            return Fill != null;
        }

        /// <summary>
        /// These explicit implementations route the interface members to the inherited WPF
        /// properties, so setting them through IRenderableSeries updates the dependency properties
        /// directly.
        /// </summary>
        double IRenderableSeries.Opacity { get { return Opacity; } set { Opacity = value; } }
        Style IRenderableSeries.Style { get { return Style; } set { Style = value; } }

        /// <summary>
        /// Forwarding to the element's own DataContext keeps bindings in its templates working when
        /// the context is set through the interface.
        /// </summary>
        object IRenderableSeries.DataContext
        {
            get { return DataContext; }
            set { DataContext = value; }
        }
    }
}
