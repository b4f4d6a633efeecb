using System;
using System.Windows.Media;
using SciChart.Charting3D.Visuals.RenderableSeries;

namespace SciChart.Charting3D.Model.ChartSeries
{
    /// <summary>
    /// Represents a view model for <see cref="PointLineRenderableSeries3D"/> series
    /// </summary>
    public class PointLineRenderableSeries3DViewModel : BaseRenderableSeries3DViewModel
    {
        private float _strokeThickness = 2;
        private Color _selectedDataPointStroke = Colors.White;
        /// <summary>
        /// Line strips are the default. This means IsAntialiased, which is also true by default,
        /// has an effect out of the box.
        /// </summary>
        private bool _isLineStrips = true;
        /// <summary>
        /// This only applies while IsLineStrips is true, because line lists ignore antialiasing.
        /// </summary>
        private bool _isAntialiased = true;

        /// <summary>
        /// Only Stroke is given a default here. Unlike the impulse model, no point marker is
        /// created, so none is drawn unless one is set.
        /// </summary>
        public PointLineRenderableSeries3DViewModel()
        {
            Stroke = Colors.DodgerBlue;
        }

        /// <summary>
        /// Gets or sets the thickness of the line when drawing lines.
        ///
        /// Having a thicker stroke thickness does reduce the number of data-points that can be displayed, due to the number of extra
        /// lines being drawn. Values in the range 2-5 are good
        /// </summary>
        public float StrokeThickness
        {
            get { return _strokeThickness; }
            set
            {
                SetValue(ref _strokeThickness, value, "StrokeThickness");
            }
        }

        /// <summary>
        /// Gets or sets the the color to use to highlight points when <see cref="BaseRenderableSeries3DViewModel.IsDataPointSelectionEnabled"/> is true
        /// </summary>
        public Color SelectedDataPointStroke
        {
            get { return _selectedDataPointStroke; }
            set
            {
                SetValue(ref _selectedDataPointStroke, value, "SelectedDataPointStroke");
            }
        }

        /// <summary>
        /// Gets or sets whether the Line is drawn as LineLists.
        /// LineLists
        /// +: Should draw faster - a single draw call with millions of vertices is very fast
        /// -: Will connect end-to-start of lines. Will also not draw line-ends
        /// -: Does not support antialiasing
        /// LineStrips
        /// +: Will not connect end-to-start of lines. Does draw line-ends
        /// +: Has the added advantage that you can set IsAntialiased=true and get smoother lines
        /// -: May draw slower, because there are up to 3x more indexes in the index buffer  
        /// </summary>
        public bool IsLineStrips
        {
            get { return _isLineStrips; }
            set
            {
                // Switching this to false silently turns off the antialiasing that IsAntialiased
                // asks for, because line lists do not support it.
                SetValue(ref _isLineStrips, value, "IsLineStrips");
            }
        }

        /// <summary>
        /// Determines if antialiasing is applied when drawing line-strips. Line-lists DO NOT support antialiasing
        /// </summary>
        public bool IsAntialiased
        {
            get { return _isAntialiased; }
            set
            {
                SetValue(ref _isAntialiased, value, "IsAntialiased");
            }
        }

        /// <summary>
        /// Returns the View type for this ViewModel
        /// </summary>
        public override Type ViewType
        {
            // Tells the MVVM layer which view type to create for this view model.
            get { return typeof(PointLineRenderableSeries3DForMvvm); }
        }
    }
}
