using System.Windows.Media;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting3D.PointMarkers;
using SciChart.Charting3D.RenderableSeries;
using SciChart.Charting3D.Visuals.RenderableSeries;

namespace SciChart.Charting3D.Model.ChartSeries
{
    /// <summary>
    /// Base RenderableSeries ViewModel
    /// </summary>
    public abstract class BaseRenderableSeries3DViewModel : BaseSciChartElementViewModel, IRenderableSeries3DViewModel
    {
        /// <summary>
        /// The native libraries are loaded once per type, before any series view-model is created.
        /// </summary>
        static BaseRenderableSeries3DViewModel()
        {
            BRATETORDllLoader.InitNativeLibs();
        }

        /// <summary>
        /// Creates an instance of the <see cref="BaseRenderableSeries3DViewModel"/> class
        /// </summary>
        protected BaseRenderableSeries3DViewModel() : base()
        {
        }

        /// <summary>
        /// Visible and fully opaque by default; Opacity is expected to lie between 0 and 1.
        /// </summary>
        private bool _isVisible = true;
        private double _opacity = 1d;

        /// <summary>
        /// Gets or sets whether the renderable series is visible or not
        /// </summary>
        public bool IsVisible
        {
            get { return _isVisible; }
            set { SetValue(ref _isVisible, value); }
        }        
        
        /// <summary>
        /// Gets or sets the total opacity for this model
        /// </summary>
        public double Opacity
        {
            get { return _opacity; }
            set { SetValue(ref _opacity, value); }
        }

        /// <summary>
        /// A null stroke means no color is set here, so the color comes from the view.
        /// </summary>
        private Color? _stroke;

        /// <summary>
        /// Gets or sets the stroke color
        /// </summary>
        public Color? Stroke
        {
            get { return _stroke; }
            set
            {
                SetValue(ref _stroke, value);
            }
        }

        private bool _isSelected;

        /// <summary>
        /// Gets or sets whether the series is selected or not
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetValue(ref _isSelected, value); }
        }

        /// <summary>
        /// The data series can be null until it is assigned, and nothing is rendered until then.
        /// </summary>
        private IDataSeries3D _dataSeries;

        /// <summary>
        /// Gets or sets the unified data-source for the renderable series
        /// </summary>
        public IDataSeries3D DataSeries
        {
            get { return _dataSeries; }
            set { SetValue(ref _dataSeries, value); }
        }

        private IPaletteProvider3D _paletteProvider;

        /// <summary>
        /// Gets or sets the palette provider for this <see cref="SciChart.Charting3D.RenderableSeries.IRenderableSeries3D"/>
        /// </summary>
        public IPaletteProvider3D PaletteProvider
        {
            get => _paletteProvider;
            set => SetValue(ref _paletteProvider, value);
        }

        /// <summary>
        /// A null PointMarker means no markers are drawn.
        /// </summary>
        private BasePointMarker3D _pointMarker;

        /// <summary>
        /// Gets or sets the PointMarker to use. Optional. When specified every point will be drawn with the PointMarker specified.
        /// </summary>
        public BasePointMarker3D PointMarker
        {
            get { return _pointMarker; }
            set { SetValue(ref _pointMarker, value); }
        }
    }
}
