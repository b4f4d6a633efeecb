using System;

using SciChart.Charting.Visuals.Annotations;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>
    /// Defines a View-Model for the <see cref="LineArrowAnnotationForMvvm"/> type
    /// </summary>
    public class LineArrowAnnotationViewModel : LineAnnotationBaseViewModel
    {
        /// <summary>
        /// The head length and width default to 4 and 8 pixels, so by default the head is twice as
        /// wide as it is long.
        /// </summary>
        private double _headLength = 4;
        /// <summary>
        /// Gets or sets the length of the head in pixels
        /// </summary>
        /// <value>
        /// The length of the head.
        /// </value>
        public double HeadLength
        {
            get { return _headLength; }
            set { SetValue(ref _headLength, value, "HeadLength"); }
        }

        private double _headWidth = 8;
        /// <summary>
        /// Gets or sets the width of the head in pixels.
        /// </summary>
        /// <value>
        /// The width of the head.
        /// </value>
        public double HeadWidth
        {
            get { return _headWidth; }
            set { SetValue(ref _headWidth, value, "HeadWidth"); }
        }

        /// <summary>
        /// Gets the type of the View for this ViewModel
        /// </summary>
        public override Type ViewType
        {
            get { return typeof(LineArrowAnnotationForMvvm); }
        }
    }
}
