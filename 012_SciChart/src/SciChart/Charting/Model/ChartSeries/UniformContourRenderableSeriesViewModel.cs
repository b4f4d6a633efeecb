using System;
using System.Windows;

using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>
    /// Provides a MVVM view model for uniform contours, displayed by <see cref="FastUniformContourRenderableSeriesForMvvm"/>.<br/>
    /// Contours map a set of contour values (ZMin, Zmax, ZStep) to a set of level lines and an optional color map.
    /// </summary>
    public class UniformContourRenderableSeriesViewModel : BaseRenderableSeriesViewModel
    {
        /// <summary>
        /// All three level bounds start as NaN, not zero, so "not yet set" can be told apart from a
        /// real value of 0. NaN never equals anything, including itself, so any code that checks
        /// these must use double.IsNaN rather than ==.
        /// </summary>
        private double _zmin = double.NaN;
        private double _zmax = double.NaN;
        private double _zstep = double.NaN;
        private HeatmapColorPalette _colorMap;
        /// <summary>
        /// The colour map mode starts as GradientColors. The colour map itself starts null until
        /// one is assigned.
        /// </summary>
        private ColorPaletteMode _colorMapMode = ColorPaletteMode.GradientColors;
        private Style _majorLineStyle;
        private Style _minorLineStyle;
        /// <summary>
        /// This starts at 0 and nothing here forces it to be non-negative. Any value checks belong
        /// with the consumer.
        /// </summary>
        private int _minorsPerMajor;
        private DrawingMode _drawingMode;

        /// <summary>
        /// Gets or sets the minimum ZValue for level lines
        /// </summary>
        public virtual double ZMin
        {
            get
            {
                return this._zmin;
            }
            set
            {
                // Each setter passes its property name as a literal string. Keep these strings
                // identical to the property names, or bindings will miss the change.
                this.SetValue(ref _zmin, value, "ZMin");
            }
        }

        /// <summary>
        /// Gets or sets the maximum ZValue for level lines
        /// </summary>
        public virtual double ZMax
        {
            get
            {
                return this._zmax;
            }
            set
            {
                this.SetValue(ref _zmax, value, "ZMax");
            }
        }

        /// <summary>
        /// Gets or sets the increment between ZValues for level lines
        /// </summary>
        public virtual double ZStep
        {
            get
            {
                return this._zstep;
            }
            set
            {
                this.SetValue(ref _zstep, value, "ZStep");
            }
        }

        /// <summary>
        /// The <see cref="HeatmapColorPalette"/> applied to the contour.
        /// </summary>        
        public HeatmapColorPalette ColorMap
        {
            get
            {
                return this._colorMap;
            }
            set
            {
                this.SetValue(ref _colorMap, value, "ColorMap");
            }
        }

        /// <summary>
        /// Gets or sets the mode by which colormap is applied
        /// </summary>
        public ColorPaletteMode ColorMapMode
        {
            get
            {
                return this._colorMapMode;
            }
            set
            {
                this.SetValue(ref _colorMapMode, value, "ColorMapMode");
            }
        }

        /// <summary>
        /// Gets or sets the style of the major lines
        /// </summary>
        public Style MajorLineStyle
        {
            get
            {
                return this._majorLineStyle;
            }
            set
            {
                this.SetValue(ref _majorLineStyle, value, "MajorLineStyle");
            }
        }

        /// <summary>
        /// Gets or sets the style of the minor lines
        /// </summary>
        public Style MinorLineStyle
        {
            get
            {
                return this._minorLineStyle;
            }
            set
            {
                this.SetValue(ref _minorLineStyle, value, "MinorLineStyle");
            }
        }

        /// <summary>
        /// Gets or sets the number of minor lines per major lines
        /// </summary>
        public int MinorsPerMajor
        {
            get
            {
                return this._minorsPerMajor;
            }
            set
            {
                this.SetValue(ref _minorsPerMajor, value, "MinorsPerMajor");
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="DrawingMode"/> of the contour.
        /// </summary>
        public DrawingMode DrawingMode
        {
            get
            {
                return this._drawingMode;
            }
            set
            {
                this.SetValue(ref _drawingMode, value, "DrawingMode");
            }
        }

        /// <summary>
        /// The Type of the Renderable Series. For a FastLineRenderableSeriesViewModel ViewType would return typeof(FastLineRenderableSeries)
        /// </summary>        
        public override Type ViewType
        {
            get
            {
                // This is the view type used to draw this model. Changing it means the new view
                // must understand every property exposed here.
                return typeof(FastUniformContourRenderableSeriesForMvvm);
            }
        }
    }
}
