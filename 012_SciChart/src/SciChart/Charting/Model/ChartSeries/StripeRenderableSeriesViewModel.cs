using System.Windows.Media;
using System.Xml.Serialization;

using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>
    /// The <see cref="StripeRenderableSeriesViewModel"/> describes a 'stripe' chart series, displayed by <see cref="FastStripeRenderableSeriesForMvvm"/>.
    /// </summary>
    public class StripeRenderableSeriesViewModel : BaseRenderableSeriesViewModel
    {
        /// <summary>
        /// Labels start black at size 12 with a minimum width of 10. Anything bound to these sees
        /// these values until it sets its own.
        /// </summary>
        private System.Windows.Media.Brush _fill;
        private IPointLabelProvider _pointLabelProvider;
        private Color _labelColor = Colors.Black;
        private float _labelFontSize = 12;
        private double _labelMinWidth = 10;

        /// <summary>
        /// Gets or sets the fill brush of the series, e.g. SolidColorBrush or GradientBrush
        /// </summary>
        public virtual System.Windows.Media.Brush Fill
        {
            get
            {
                return this._fill;
            }
            set
            {
                // The name passed to SetValue is a plain string that the compiler does not check.
                // Renaming the property without updating this string leaves change notifications
                // announcing a name that no longer exists.
                this.SetValue(ref _fill, value, "Fill");
            }
        }

        /// <summary>
        /// An <see cref="IPointLabelProvider"/> which determines the label to display at each datapoint
        /// </summary>
        [XmlIgnore]
        public virtual IPointLabelProvider PointLabelProvider
        {
            get
            {
                return this._pointLabelProvider;
            }
            set
            {
                // The label provider is marked XmlIgnore, so it is left out when XmlSerializer
                // writes or reads this model. After a round trip it must be assigned again.
                this.SetValue(ref _pointLabelProvider, value, "PointLabelProvider");
            }
        }

        /// <summary>
        /// The DataLabel Color
        /// </summary>
        public virtual Color LabelColor
        {
            get
            {
                return this._labelColor;
            }
            set
            {
                this.SetValue(ref _labelColor, value, "LabelColor");
            }
        }

        /// <summary>
        /// The DataLabel FontSize
        /// </summary>
        public virtual float LabelFontSize
        {
            get
            {
                return this._labelFontSize;
            }
            set
            {
                this.SetValue(ref _labelFontSize, value, "LabelFontSize");
            }
        }

        /// <summary>
        /// The DataLabel minimum width
        /// </summary>        
        public virtual double LabelMinWidth
        {
            get
            {
                return this._labelMinWidth;
            }
            set
            {
                this.SetValue(ref _labelMinWidth, value, "LabelMinWidth");
            }
        }

        /// <summary>
        /// The Type of the Renderable Series. For a FastLineRenderableSeriesViewModel ViewType would return typeof(FastLineRenderableSeries)
        /// </summary>
        public override System.Type ViewType
        {
            get
            {
                // The MVVM layer uses this type to choose the view. It must stay a type that can
                // draw a stripe series.
                return typeof(FastStripeRenderableSeriesForMvvm);
            }
        }
    }
}
