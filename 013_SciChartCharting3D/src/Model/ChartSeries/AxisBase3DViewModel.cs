/*
 * Abstract view-model holding the appearance settings shared by the 3D axis view-models: font,
 * grid lines, bands, side clipping, label and title orientation, plane border and label depth
 * testing. Each property keeps a private backing field and routes writes through the base class's
 * SetValue. The constructor assigns defaults to inherited members, and derived axis constructors
 * then run after it and overwrite some of them. For example, the date-time and time-span axes
 * change MinorsPerMajor from 4 to 5.
 */
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting3D.Axis;
using System.Windows.Media;
using SciChart.Charting.Model;

namespace SciChart.Charting3D.Model.ChartSeries
{
    public abstract class AxisBase3DViewModel : AxisCoreViewModel, IAxis3DViewModel
    {
        /// <summary>
        /// This default font applies until the FontFamily setter replaces it.
        /// </summary>
        private FontFamily _fontFamily = new FontFamily("Segoe UI");

        /// <summary>
        /// A derived constructor runs after this one, so any value a subclass assigns to these
        /// inherited members wins over the defaults set here.
        /// </summary>
        protected AxisBase3DViewModel()
        {
            TickLabelsOffset = 15;
            StrokeThickness = 1;

            // Derived axes may replace this value; the date-time and time-span constructors set it
            // to 5.
            MinorsPerMajor = 4;
            FontSize = 16;
            AxisTitleOffset = 25;
        }

        public FontFamily FontFamily
        {
            get { return _fontFamily; }
            set { SetValue(ref _fontFamily, value); }
        }

        private bool _drawMajorGridLines = true;

        public bool DrawMajorGridLines
        {
            get { return _drawMajorGridLines; }
            set { SetValue(ref _drawMajorGridLines, value); }
        }

        private bool _drawMinorGridLines = true;

        public bool DrawMinorGridLines
        {
            get { return _drawMinorGridLines; }
            set { SetValue(ref _drawMinorGridLines, value); }
        }

        private bool _drawMajorBands = true;

        public bool DrawMajorBands
        {
            get { return _drawMajorBands; }
            set { SetValue(ref _drawMajorBands, value); }
        }

        /// <summary>
        /// With no initializer, this field starts at the enum's default value, as do both
        /// orientation fields and NegativeSideClipping.
        /// </summary>
        private AxisSideClipping _positiveSideClipping;

        public AxisSideClipping PositiveSideClipping
        {
            get { return _positiveSideClipping; }
            set { SetValue(ref _positiveSideClipping, value); }
        }

        private TickLabelOrientation3D _tickLabelOrientation;

        public TickLabelOrientation3D TickLabelOrientation
        {
            get { return _tickLabelOrientation; }
            set { SetValue(ref _tickLabelOrientation, value); }
        }

        private AxisTitleOrientation3D _axisTitleOrientation;

        public AxisTitleOrientation3D AxisTitleOrientation
        {
            get { return _axisTitleOrientation; }
            set { SetValue(ref _axisTitleOrientation, value); }
        }

        private AxisSideClipping _negativeSideClipping;

        public AxisSideClipping NegativeSideClipping
        {
            get { return _negativeSideClipping; }
            set { SetValue(ref _negativeSideClipping, value); }
        }

        /// <summary>
        /// Nullable, so null means no border color is specified by this model, unlike the
        /// thickness, which defaults to 5.0.
        /// </summary>
        private Color? _planeBorderColor;

        public Color? PlaneBorderColor
        {
            get { return _planeBorderColor; }
            set { SetValue(ref _planeBorderColor, value); }
        }

        private double _planeBorderThickness = 5.0;

        public double PlaneBorderThickness
        {
            get { return _planeBorderThickness; }
            set { SetValue(ref _planeBorderThickness, value); }
        }

        /// <summary>
        /// Grid lines, major bands and label depth testing all start enabled.
        /// </summary>
        private bool _labelDepthTestEnabled = true;

        public bool LabelDepthTestEnabled
        {
            get { return _labelDepthTestEnabled; }
            set { SetValue(ref _labelDepthTestEnabled, value); }
        }
    }
}
