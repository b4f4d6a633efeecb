using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.Axes.LabelProviders
{
    /// <summary>
    /// The data context of one tick label: the text the label provider made for the tick value.
    /// </summary>
    public interface ITickLabelViewModel
    {
        string Text { get; set; }
    }

    public class DefaultTickLabelViewModel : BindableObject, ITickLabelViewModel
    {
        private string _text;

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                OnPropertyChanged("Text");
            }
        }
    }

    /// <summary>
    /// A numeric tick label, whose text may be split into mantissa, separator and exponent when the
    /// axis shows scientific notation.
    /// </summary>
    public class NumericTickLabelViewModel : DefaultTickLabelViewModel
    {
        private bool _hasExponent;
        private string _exponent;
        private string _separator;

        public bool HasExponent
        {
            get { return _hasExponent; }
            set
            {
                _hasExponent = value;
                OnPropertyChanged("HasExponent");
            }
        }

        public string Exponent
        {
            get { return _exponent; }
            set
            {
                _exponent = value;
                OnPropertyChanged("Exponent");
            }
        }

        public string Separator
        {
            get { return _separator; }
            set
            {
                _separator = value;
                OnPropertyChanged("Separator");
            }
        }
    }
}
