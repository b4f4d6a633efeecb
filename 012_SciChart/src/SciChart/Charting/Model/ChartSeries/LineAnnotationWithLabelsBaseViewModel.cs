using System;
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace SciChart.Charting.Model.ChartSeries
{
    using SciChart.Charting.Visuals.Annotations;

    /// <summary>
    /// An abstract base that adds label text, placement and font settings, plus a collection of
    /// annotation labels, to the line annotation model.
    /// </summary>
    public abstract class LineAnnotationWithLabelsBaseViewModel : LineAnnotationViewModel
    {
        private bool _showLabel;
        private LabelPlacement _labelPlacement = LabelPlacement.Auto;
        private IComparable _labelValue;
        /// <summary>
        /// This starts as an empty string rather than null, so the label formatting always has a
        /// string to work with before anything is set.
        /// </summary>
        private string _labelTextFormatting = string.Empty;
        private double _fontSize = 12d;
        /// <summary>
        /// This has no initialiser, so it holds the default FontWeight struct value, not an
        /// explicitly chosen weight such as FontWeights.Normal.
        /// </summary>
        private System.Windows.FontWeight _fontWeight;
        /// <summary>
        /// Each instance creates its own Arial FontFamily, whereas the data-label models use the
        /// system message font.
        /// </summary>
        private FontFamily _fontFamily = new FontFamily("Arial");
        /// <summary>
        /// Each instance starts with its own empty collection. The setter can replace the whole
        /// collection, so bind to this property rather than keeping a reference to the old
        /// collection.
        /// </summary>
        private ObservableCollection<AnnotationLabel> _annotationLabels = new ObservableCollection<AnnotationLabel>();
        
        public bool ShowLabel
        {
            get { return _showLabel; }
            set { SetValue(ref _showLabel, value, "ShowLabel"); }
        }
        
        public LabelPlacement LabelPlacement
        {
            get { return _labelPlacement; }
            set { SetValue(ref _labelPlacement, value, "LabelPlacement"); }
        }

        /// <summary>
        /// Gets or sets the LabelValue that will be formatted in the Line annotation label.
        /// If not set, or set to double.NaN, the Annotation.Y1 will be used
        /// </summary>
        public IComparable LabelValue
        {
            get { return _labelValue; }
            set { SetValue(ref _labelValue, value, "LabelValue"); }
        }

        /// <summary>
        /// The string text formatting that will be applied to the LabelValue when it is displayed on the chart
        /// </summary>
        public string LabelTextFormatting
        {
            get { return _labelTextFormatting; }
            set { SetValue(ref _labelTextFormatting, value, "LabelTextFormatting"); }
        }

        /// <summary>
        /// Gets the font size for the <see cref="LineAnnotation"/> labels
        /// </summary>
        public double FontSize
        {
            get { return _fontSize; }
            set { SetValue(ref _fontSize, value, "FontSize"); }
        }

        /// <summary>
        /// Gets the font weight for the <see cref="LineAnnotation"/> labels
        /// </summary>
        public System.Windows.FontWeight FontWeight
        {
            get { return _fontWeight; }
            set { SetValue(ref _fontWeight, value, "FontWeight"); }
        }

        /// <summary>
        /// Gets the font family for the <see cref="LineAnnotation"/> labels
        /// </summary>
        public FontFamily FontFamily
        {
            get { return _fontFamily; }
            set { SetValue(ref _fontFamily, value, "FontFamily"); }
        }

        public ObservableCollection<AnnotationLabel> AnnotationLabels
        {
            get { return _annotationLabels; }
            set { SetValue(ref _annotationLabels, value, "AnnotationLabels"); }
        }
    }
}
