/*
 * Holds the values one chart tooltip shows: X and Y with units, an optional secondary X, threshold
 * state and series colours. All are plain auto-properties that raise no change notices.
 */
using EvmeVia.WpfTools;
using System.Windows.Media;

namespace ScichartV6Helpers
{
    public class TooltipViewModel : NotifyableObject
    {
        public TooltipViewModel()
        {
        }

        /// <summary>
        /// SimpleChartViewModel's tooltip factory leaves the thresholds, ThresholdText, SeriesName,
        /// FormattedYValue and both threshold flags at their defaults.
        /// </summary>
        public double HighThreshold { get; set; }
        public double LowThreshold { get; set; }
        public double XValue { get; set; }
        public string XUnits { get; set; }
        public double YValue { get; set; }
        public string YUnits { get; set; }
        public bool IsSecondaryXAvailable { get; set; }
        public double SecondaryXValue { get; set; }
        public string SecondaryXUnits { get; set; }
        public string SeriesName { get; set; }
        public string FormattedYValue { get; set; }
        public string Title { get; set; }
        public string ThresholdText { get; set; }
        public bool OverThreshold { get; set; }
        public bool UnderThreshold { get; set; }
        /// <summary>
        /// Computed on each read; it is true when either threshold flag is set.
        /// </summary>
        public bool OverOrUnderThreshold { get { return OverThreshold | UnderThreshold; } }
        /// <summary>
        /// The tooltip factory sets BackgroundColor and Stroke to the same series stroke colour.
        /// </summary>
        public Color BackgroundColor { get; set; }
        public Brush SeriesBrush { get; set; }
        public Color Stroke { get; set; }
        public Brush Fill { get; set; }
    }
}
