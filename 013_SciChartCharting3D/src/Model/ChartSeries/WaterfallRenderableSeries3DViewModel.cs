/*
 * Keeps the settings of a waterfall 3D series as view-model properties, each written through the
 * base SetValue helper. Fill and stroke colours come from separate palettes keyed on Y and on Z,
 * plus one palette for selected slices. None of these palettes has an initializer, so each starts
 * as null. ViewType ties the model to WaterfallRenderableSeries3DForMvvm.
 */
using System;
using System.Windows.Media;
using SciChart.Charting3D.RenderableSeries;
using SciChart.Charting3D.Visuals.RenderableSeries;

namespace SciChart.Charting3D.Model.ChartSeries
{
    public class WaterfallRenderableSeries3DViewModel : BaseRenderableSeries3DViewModel
    {
        /// <summary>
        /// Clipping is off at the start.
        /// </summary>
        private ClipMode _clipMode = ClipMode.None;
        /// <summary>
        /// These five palette fields stay null until the caller assigns them.
        /// </summary>
        private BrushColorPalette _yColorMapping;
        private BrushColorPalette _zColorMapping;
        private BrushColorPalette _yStrokeColorMapping;
        private BrushColorPalette _zStrokeColorMapping;
        private BrushColorPalette _selectedColorMapping;
        /// <summary>
        /// Selected slices are stroked in white by default.
        /// </summary>
        private Color _selectedStroke = Colors.White;
        /// <summary>
        /// Lines start one unit thick.
        /// </summary>
        private float _strokeThickness = 1;
        /// <summary>
        /// This field has no initializer, so slice thickness starts at 0.
        /// </summary>
        private float _sliceThickness;

        public ClipMode ClipMode
        {
            get { return _clipMode; }
            set
            {
                // nameof keeps this name in step if the property is renamed. The other setters
                // pass string literals, which must be edited by hand.
                SetValue(ref _clipMode, value, nameof(ClipMode));
            }
        }

        public BrushColorPalette YColorMapping
        {
            get { return _yColorMapping; }
            set
            {
                SetValue(ref _yColorMapping, value, "YColorMapping");
            }
        }

        public BrushColorPalette ZColorMapping
        {
            get { return _zColorMapping; }
            set
            {
                SetValue(ref _zColorMapping, value, "ZColorMapping");
            }
        }

        public BrushColorPalette YStrokeColorMapping
        {
            get { return _yStrokeColorMapping; }
            set
            {
                SetValue(ref _yStrokeColorMapping, value, "YStrokeColorMapping");
            }
        }

        public BrushColorPalette ZStrokeColorMapping
        {
            get { return _zStrokeColorMapping; }
            set
            {
                SetValue(ref _zStrokeColorMapping, value, "ZStrokeColorMapping");
            }
        }

        public BrushColorPalette SelectedColorMapping
        {
            get { return _selectedColorMapping; }
            set
            {
                SetValue(ref _selectedColorMapping, value, "SelectedColorMapping");
            }
        }

        public Color SelectedStroke
        {
            get { return _selectedStroke; }
            set
            {
                SetValue(ref _selectedStroke, value, "SelectedStroke");
            }
        }

        public float StrokeThickness
        {
            get { return _strokeThickness; }
            set
            {
                SetValue(ref _strokeThickness, value, "StrokeThickness");
            }
        }

        public float SliceThickness
        {
            get { return _sliceThickness; }
            set
            {
                SetValue(ref _sliceThickness, value, "SliceThickness");
            }
        }

        public override Type ViewType
        {
            // Names the series type that pairs with this view model.
            get { return typeof(WaterfallRenderableSeries3DForMvvm); }
        }
    }
}
