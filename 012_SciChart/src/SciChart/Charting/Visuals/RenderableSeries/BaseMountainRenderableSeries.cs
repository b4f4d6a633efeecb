namespace SciChart.Charting.Visuals.RenderableSeries
{
    using System.Windows;
    using System.Windows.Media;

    using SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders;
    using SciChart.Data.Numerics;
    using SciChart.Data.Numerics.PointResamplers;

    /// <summary>
    /// Represents an abstract base class for renderable series that render as lines, mountains or column in FIFO
    /// scrolling charts.
    /// </summary>
    public abstract class BaseMountainRenderableSeries : BaseRenderableSeries, IDataLabelProviderSeries
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseMountainRenderableSeries"/> class.
        /// </summary>
        protected BaseMountainRenderableSeries()
        {
            // By default, set ResamplingMode to Auto
            this.SetCurrentValue(ResamplingModeProperty, ResamplingMode.Auto);
            // SetCurrentValue rather than SetValue keeps these defaults overridable by styles,
            // bindings and later local values, so a user setting of ResamplingMode or
            // DataLabelProvider is never blocked by the constructor.
            this.SetCurrentValue(DataLabelProviderProperty, new PointDataLabelProvider());
        }

        #endregion

        #region Dependency Properties

        /// <summary>
        /// Dependency Property Identifier for <see cref="ShowDataLabels" />
        /// </summary>
        public static readonly DependencyProperty ShowDataLabelsProperty =
            DependencyProperty.Register(
                "ShowDataLabels", typeof(bool), typeof(BaseMountainRenderableSeries), new PropertyMetadata(false, OnShowDataLabelsChanged));

        /// <summary>
        /// Dependency Property Identifier for <see cref="DataLabelProvider"/>
        /// </summary>
        public static readonly DependencyProperty DataLabelProviderProperty =
            DependencyProperty.Register(
                "DataLabelProvider",
                typeof(IDataLabelProvider),
                typeof(BaseMountainRenderableSeries),
                new PropertyMetadata(null, OnDataLabelProviderChanged));

        /// <summary>
        /// Dependency Property Identifier for <see cref="Fill"/>
        /// </summary>
        public static readonly DependencyProperty FillProperty =
            DependencyProperty.Register(
                "Fill", typeof(Brush), typeof(BaseMountainRenderableSeries), new PropertyMetadata(null, OnInvalidateParentSurface));

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets whether data-labels are visible on the <see cref="BaseMountainRenderableSeries"/>
        /// </summary>
        public bool ShowDataLabels
        {
            get
            {
                // The cast cannot fail on null because the property is registered as bool with a
                // default of false.
                return (bool)this.GetValue(ShowDataLabelsProperty);
            }

            set
            {
                // Setting a new value runs OnShowDataLabelsChanged, which reacts to labels being
                // turned on or off.
                this.SetValue(ShowDataLabelsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a <see cref="IDataLabelProvider"/> provider. For example a <see cref="PointDataLabelProvider"/>
        /// or <see cref="PercentageDataLabelProvider"/>, which is used if <see cref="ShowDataLabels"/> is enabled
        /// </summary>
        public IDataLabelProvider DataLabelProvider
        {
            get
            {
                // May be null if the provider is cleared; the constructor only supplies an initial
                // PointDataLabelProvider.
                return (IDataLabelProvider)this.GetValue(DataLabelProviderProperty);
            }

            set
            {
                this.SetValue(DataLabelProviderProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Fill area brush
        /// </summary>
        public Brush Fill
        {
            get
            {
                return (Brush)this.GetValue(FillProperty);
            }

            set
            {
                // Any change runs OnInvalidateParentSurface, so the chart redraws with the new
                // brush; a null Fill is the registered default.
                this.SetValue(FillProperty, value);
            }
        }

        #endregion
    }
}
