using System;
using System.Windows.Media;
using SciChart.Charting3D.PointMarkers;
using SciChart.Charting3D.Visuals.RenderableSeries;

namespace SciChart.Charting3D.Model.ChartSeries
{
    /// <summary>
    /// Represents a view model for <see cref="ImpulseRenderableSeries3D"/> series
    /// </summary>
    public class ImpulseRenderableSeries3DViewModel : BaseRenderableSeries3DViewModel
    {
        /// <summary>
        /// The default stroke thickness is 2, at the low end of the suggested range of 2 to 5.
        /// </summary>
        private float _strokeThickness = 2;
        /// <summary>
        /// White is used to highlight selected points unless this is changed.
        /// </summary>
        private Color _selectedDataPointStroke = Colors.White;

        /// <summary>
        /// The defaults are a DodgerBlue stroke and a size 3 sphere marker, so impulses show a
        /// visible head even before a marker is configured. Assigning PointMarker here replaces any
        /// base default.
        /// </summary>
        public ImpulseRenderableSeries3DViewModel()
        {
            Stroke = Colors.DodgerBlue;
            PointMarker = new SpherePointMarker3D{ Size = 3 };
        }

        /// <summary>
        /// Gets or sets the thickness of the line when drawing impulses.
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
        /// Returns the View type for this ViewModel
        /// </summary>
        public override Type ViewType
        {
            get { return typeof(ImpulseRenderableSeries3DForMvvm); }
        }
    }
}
