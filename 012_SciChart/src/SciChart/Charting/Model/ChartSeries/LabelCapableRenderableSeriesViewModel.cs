using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;

using SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>
    /// Defines a ViewModel for a renderable series which can control drawing data labels <see cref="BaseDataLabelRenderableSeries"/>
    /// </summary>
    public abstract class LabelCapableRenderableSeriesViewModel : BaseRenderableSeriesViewModel
    {
        /// <summary>
        /// Constructs an instance of the <see cref="LabelCapableRenderableSeriesViewModel"/>
        /// </summary>
        protected LabelCapableRenderableSeriesViewModel()
        {
            // The default provider comes from a virtual call made in the constructor. The override
            // therefore runs on a partly built object, and derived field initialisers have already
            // run by then.
            _dataLabelProvider = CreateDefaultDataLabelProvider();
        }

        // DataLabelStyle Handling
        private bool _showDataLabels;
        /// <summary>
        /// The label font defaults to 12, the system message font family, and normal weight and
        /// style. These apply until bindings replace them.
        /// </summary>
        private double _fontSize = 12d;
        private FontFamily _fontFamily = SystemFonts.MessageFontFamily;
        private FontWeight _fontWeight = FontWeights.Normal;
        private FontStyle _fontStyle = FontStyles.Normal;

        /// <summary>
        /// Gets or sets whether the renderable series on a <see cref="SciChartSurface"/> should show data labels for each data-point or not
        /// </summary>
        /// <remarks>
        /// Set this property to true to enable showing data labels, and then configure the <see cref="DataLabelProvider"/> 
        /// to provide what to show inside each data-label.
        /// </remarks>
        public bool ShowDataLabels
        {
            get { return _showDataLabels; }
            set { SetValue(ref _showDataLabels, value, "ShowDataLabels"); }
        }

        /// <summary>
        /// Gets or sets an <see cref="IDataLabelProvider"/> instance which provides data-labels and labels formatting for each datapoint.
        /// </summary>
        [XmlIgnore]
        public IDataLabelProvider DataLabelProvider
        {
            get { return _dataLabelProvider; }
            // Null is not rejected here. Setting it leaves the series with no label provider until
            // a new one is assigned.
            set { SetValue(ref _dataLabelProvider, value, "DataLabelProvider"); }
        }

        /// <summary>
        /// This is left unset at declaration because the constructor fills it from
        /// CreateDefaultDataLabelProvider.
        /// </summary>
        private IDataLabelProvider _dataLabelProvider;

        /// <summary>
        /// Defines the label text foreground (text colour)
        /// </summary>
        [XmlIgnore]
        public Brush Foreground
        {
            get { return _foreground; }
            set { SetValue(ref _foreground, value, "Foreground"); }
        }

        /// <summary>
        /// No default brush is given, so this stays null until it is set.
        /// </summary>
        private Brush _foreground;

        /// <summary>
        /// Defines the Font used for data labels (text size)
        /// </summary>
        public double FontSize
        {
            get { return _fontSize; }
            set { SetValue(ref _fontSize, value, "FontSize"); }
        }

        /// <summary>
        /// Defines the Font used for data labels (font family)
        /// </summary>
        [XmlIgnore]
        public FontFamily FontFamily
        {
            get { return _fontFamily; }
            set { SetValue(ref _fontFamily, value, "FontFamily"); }
        }
        
        /// <summary>
        /// Defines the style of font to use, e.g. Bold, Normal
        /// </summary>
        [XmlIgnore]
        public FontWeight FontWeight
        {
            get { return _fontWeight; }
            set { SetValue(ref _fontWeight, value, "FontWeight"); }
        }

        /// <summary>
        /// Defines the style of font to use, e.g. Italic, Normal
        /// </summary>
        [XmlIgnore]
        public FontStyle FontStyle
        {
            get { return _fontStyle; }
            set { SetValue(ref _fontStyle, value, "FontStyle"); }
        }

        /// <summary>
        /// The default is point-style labels. Subclasses override this to supply a different
        /// provider, for example bar labels.
        /// </summary>
        protected virtual IDataLabelProvider CreateDefaultDataLabelProvider()
        {
            return new PointDataLabelProvider();
        }
    }
}
