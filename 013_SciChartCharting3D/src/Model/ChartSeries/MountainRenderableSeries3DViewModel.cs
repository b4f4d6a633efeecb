using System;
using System.Windows.Media;

using SciChart.Charting3D.Visuals.RenderableSeries;

namespace SciChart.Charting3D.Model.ChartSeries
{
    public class MountainRenderableSeries3DViewModel : BaseRenderableSeries3DViewModel
    {
        private float _strokeThickness;
        /// <summary>
        /// The default differs from the series: Fill here starts as DodgerBlue, while the
        /// dependency property defaults to null.
        /// </summary>
        private Brush _fill = Brushes.DodgerBlue;

        /// <summary>
        /// Gets or sets the thickness of the accent stroke on mountain tops
        /// </summary>
        public float StrokeThickness
        {
            get { return _strokeThickness; }
            // The name string must match the property name, or listeners are told the wrong
            // property changed.
            set { SetValue(ref _strokeThickness, value, "StrokeThickness"); }
        }

        /// <summary>
        /// Gets or sets the brush to fill the mountains
        /// </summary>
        public Brush Fill
        {
            get { return _fill; }
            set { SetValue(ref _fill, value, "Fill"); }
        }

        public override Type ViewType 
        {
            get
            {
                return typeof(MountainRenderableSeries3DForMvvm);
            }
        }
        
    }
}
