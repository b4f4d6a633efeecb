using System;

using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>
    /// Provides a MVVM ViewModel for vector fields, displayed by <see cref="VectorFieldRenderableSeriesForMvvm"/>.<br/>
    /// Options are available for arrowheads, colormaps and length modes.
    /// </summary>
    public class VectorFieldRenderableSeriesViewModel : BaseRenderableSeriesViewModel
    {
        /// <summary>
        /// Arrowheads start 6 long, 4 wide and filled. Nothing here bounds these values, so zero or
        /// negative sizes pass through unchanged.
        /// </summary>
        private double _arrowHeadLength = 6;
        private double _arrowHeadWidth = 4;
        private bool _isArrowHeadFilled = true;
        private VectorLengthMode _lengthMode;
        /// <summary>
        /// MagnitudeScale starts at 1, a neutral multiplier. PixelLength starts at 20. Which of the
        /// two applies depends on LengthMode, which starts at the enum's default value.
        /// </summary>
        private double _magnitudeScale = 1;
        private double _pixelLength = 20;
        /// <summary>
        /// Vectors start coloured by magnitude. ColorMap starts null, so a map must be supplied for
        /// that mode to have colours to use.
        /// </summary>
        private VectorColorMode _vectorColorMode = VectorColorMode.ByMagnitude;
        private HeatmapColorPalette _colorMap;
        /// <summary>
        /// Culling starts at one vector per cell. Nothing here stops the value from being zero or
        /// negative.
        /// </summary>
        private int _cullingMaxVectorsPerCell = 1;

        /// <summary>
        /// Gets or sets the Arrow head length
        /// </summary>
        public double ArrowHeadLength
        {
            get
            {
                return this._arrowHeadLength;
            }
            set
            {
                this.SetValue(ref _arrowHeadLength, value, "ArrowHeadLength");
            }
        }

        /// <summary>
        /// Gets or sets the arrow head width
        /// </summary>
        public double ArrowHeadWidth
        {
            get
            {
                return this._arrowHeadWidth;
            }
            set
            {
                this.SetValue(ref _arrowHeadWidth, value, "ArrowHeadWidth");
            }
        }


        /// <summary>
        /// Gets or sets whether to draw the arrow head filled
        /// </summary>
        public bool IsArrowHeadFilled
        {
            get
            {
                return this._isArrowHeadFilled;
            }
            set
            {
                this.SetValue(ref _isArrowHeadFilled, value, "IsArrowHeadFilled");
            }
        }

        /// <summary>
        /// Gets or sets the length mode of the vectors
        /// </summary>
        public VectorLengthMode LengthMode
        {
            get
            {
                return this._lengthMode;
            }
            set
            {
                this.SetValue(ref _lengthMode, value, "LengthMode");
            }
        }


        /// <summary>
        /// Gets or sets length multiplier in magnitude calculations. Starting value 1.0
        /// </summary>
        public double MagnitudeScale
        {
            get
            {
                return this._magnitudeScale;
            }
            set
            {
                this.SetValue(ref _magnitudeScale, value, "MagnitudeScale");
            }
        }

        /// <summary>
        /// Gets or sets the pixel length used in the screen length modes. Starting value 20
        /// </summary>
        public double PixelLength
        {
            get
            {
                return this._pixelLength;
            }
            set
            {
                this.SetValue(ref _pixelLength, value, "PixelLength");
            }
        }

        /// <summary>
        /// Sets vector color mode
        /// </summary>
        public VectorColorMode ColorMode
        {
            get
            {
                return this._vectorColorMode;
            }
            set
            {
                // The notified name is "ColorMode", the property's name, not the name of the
                // backing field _vectorColorMode. Bindings listen for the property name.
                this.SetValue(ref _vectorColorMode, value, "ColorMode");
            }
        }

        /// <summary>
        /// Sets color map in vector colors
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
        /// Gets or sets the maximum number of vectors rendered per cell. Starting value 1
        /// </summary>
        public int CullingMaxVectorsPerCell
        {
            get
            {
                return this._cullingMaxVectorsPerCell;
            }
            set
            {
                this.SetValue(ref _cullingMaxVectorsPerCell, value, "CullingMaxVectorsPerCell");
            }
        }
        
        /// <summary>
        /// The Type of the Renderable Series. For a FastLineRenderableSeriesViewModel ViewType would return typeof(FastLineRenderableSeries)
        /// </summary>    
        public override Type ViewType
        {
            get
            {
                // This is the view type used to draw the vector field. A replacement view must
                // honour the arrowhead, length, colour and culling settings above.
                return typeof(VectorFieldRenderableSeriesForMvvm);
            }
        }
    }
}
