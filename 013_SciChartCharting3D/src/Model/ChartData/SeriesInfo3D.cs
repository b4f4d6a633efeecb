using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using SciChart.Charting3D.RenderableSeries;
using Color = System.Windows.Media.Color;
using ColumnRenderableSeries3D = SciChart.Charting3D.RenderableSeries.ColumnRenderableSeries3D;

namespace SciChart.Charting3D.Model.ChartData
{
    /// <summary>
    /// Represents a set of used to describe datapoints and series of interest in a 3D graph. This base type is used as the most generic model for 3D-Series tooltips.
    /// </summary>
    public class SeriesInfo3D : SciChart.Data.Model.BindableObject, ICloneable
    {
        private bool _isHit;
        private Vector3D _hitVertex;
        private Vector3 _hitVertexCoords;
        private string _seriesName;
        private Brush _seriesFill;

        private Color _stroke;
        private IPointMetadata3D _pointMetadata;

        private IComparable _xValue;
        private IComparable _yValue;
        private IComparable _zValue;

        /// <summary>
        /// rSeries must not be null, because Stroke is read from it without a check. A series with
        /// no DataSeries gets a null SeriesName.
        /// </summary>
        public SeriesInfo3D(IRenderableSeries3D rSeries, uint entityId, HitTestInfo3D hitTestInfo)
        {
           RenderableSeries = rSeries;
           Stroke = rSeries.Stroke;
           SeriesName = rSeries.DataSeries?.SeriesName;
           // IsHit is true only when this info's entityId matches the entity that was hit and the
           // hit test reported a hit. A matching id with no hit gives false.
           IsHit = entityId == hitTestInfo.EntityId && hitTestInfo.IsHit;
           // Only column series provide a fill. For every other series type, Fill stays null until
           // it is assigned.
           if (rSeries is ColumnRenderableSeries3D columnRenderableSeries3D)
           {
               Fill = new SolidColorBrush(columnRenderableSeries3D.Fill);
           }
        }

        public IPointMetadata3D PointMetadata
        {
            get { return _pointMetadata; }
            set
            {
                _pointMetadata = value;
                OnPropertyChanged("PointMetadata");
            }
        }

        public Brush Fill
        {
            get { return _seriesFill; }
            set
            {
                _seriesFill = value;
                OnPropertyChanged("Fill");
            }
        }

        /// <summary>
        /// The <see cref="IRenderableSeries3D"/> instance that was hit
        /// </summary>
        public IRenderableSeries3D RenderableSeries { get; }

        /// <summary>
        /// Gets or sets the name of the series that was hit
        /// </summary>
        public string SeriesName
        {
            get { return _seriesName; }
            set
            {
                _seriesName = value;
                OnPropertyChanged("SeriesName");
            }
        }

        /// <summary>
        /// Gets or sets the XValue of the datapoint that was hit
        /// </summary>
        public IComparable XValue
        {
            get { return _xValue; }
            set
            {
                _xValue = value;
                OnPropertyChanged("XValue");
                // FormattedXValue is computed from XValue, so it is notified here as well, keeping
                // bound tooltip text current.
                OnPropertyChanged("FormattedXValue");
            }
        }

        /// <summary>
        /// Gets or sets the YValue of the datapoint that was hit
        /// </summary>
        public IComparable YValue
        {
            get { return _yValue; }
            set
            {
                _yValue = value;
                OnPropertyChanged("YValue");
                OnPropertyChanged("FormattedYValue");
            }
        }

        /// <summary>
        /// Gets or sets the ZValue of the datapoint that was hit
        /// </summary>
        public IComparable ZValue
        {
            get { return _zValue; }
            set
            {
                _zValue = value;
                OnPropertyChanged("ZValue");
                OnPropertyChanged("FormattedZValue");
            }
        }
        
        /// <summary>
        /// Gets the formatted value of the x cursor label.
        /// </summary>
        public string FormattedXValue => GetXCursorFormattedValue(XValue);

        /// <summary>
        /// Gets the formatted value of the y cursor label.
        /// </summary>
        public string FormattedYValue => GetYCursorFormattedValue(YValue);

        /// <summary>
        /// Gets the formatted value of the z cursor label.
        /// </summary>
        public string FormattedZValue => GetZCursorFormattedValue(ZValue);

        /// <summary>
        /// Retrieves a value suitable for formatting as a Cursor across the x dimension. This is used on tooltips and cursors.
        /// </summary>
        /// <param name="value">The value to be formatted for the cursor label.</param>
        /// <returns>The formatted x value, suitable for cursor labels.</returns>
        protected string GetXCursorFormattedValue(IComparable value)
        {
            // If there is no data series or parent surface, this falls back to value.ToString(),
            // and a null value gives null. XAxis itself is not null-checked.
            var labelProvider = this.RenderableSeries.DataSeries?.ParentSurface?.XAxis.LabelProvider;
            return labelProvider != null ? labelProvider.FormatCursorLabel(value) : value?.ToString();
        }

        /// <summary>
        /// Retrieves a value suitable for formatting as a Cursor across the Y dimension. This is used on tooltips and cursors
        /// </summary>
        /// <returns>The formatted y value, suitable for cursor labels.</returns>
        protected string GetYCursorFormattedValue(IComparable value)
        {
            var labelProvider = this.RenderableSeries.DataSeries?.ParentSurface?.YAxis.LabelProvider;
            return labelProvider != null ? labelProvider.FormatCursorLabel(value) : value?.ToString();
        }

        /// <summary>
        /// Retrieves a value suitable for formatting as a Cursor across the Z dimension. This is used on tooltips and cursors
        /// </summary>
        /// <returns>The formatted z value, suitable for cursor labels.</returns>
        protected string GetZCursorFormattedValue(IComparable value)
        {
            var labelProvider = this.RenderableSeries.DataSeries?.ParentSurface?.ZAxis.LabelProvider;
            return labelProvider != null ? labelProvider.FormatCursorLabel(value) : value?.ToString();
        }

        /// <summary>
        /// Gets or sets the vertex of the datapoint that was hit
        /// </summary>
        public Vector3D HitVertex
        {
            get { return _hitVertex; }
            set
            {
                _hitVertex = value;
                OnPropertyChanged("HitVertex");
            }
        }

        /// <summary>
        /// Gets or sets whether the series info belonged to the series that had a "HitTest" register against it
        /// </summary>
        public bool IsHit
        {
            get { return _isHit; }
            set
            {
                _isHit = value;
                OnPropertyChanged("IsHit");
            }
        }
       
        /// <summary>
        /// Gets or sets whether the Series is visible on the chart
        /// </summary>
        public bool IsVisible
        {
            // This is not stored here. Reading and writing it goes straight to the series'
            // Visibility, and false collapses the series rather than hiding it.
            get { return this.RenderableSeries.Visibility == Visibility.Visible; }
            set
            {
                // Notification comes only from this object. If the series' Visibility changes some
                // other way, a binding to IsVisible is not refreshed.
                this.RenderableSeries.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
                this.OnPropertyChanged("IsVisible");
            }
        }

        /// <summary>
        /// Gets or sets the Stroke Color used on the series.
        /// </summary>
        public Color Stroke
        {
            get { return _stroke; }
            set
            {
                _stroke = value;
                OnPropertyChanged("Stroke");
            }
        }

        /// <summary>
        /// Gets or sets the coordinates of the vertex that was hit.
        /// </summary>
        public Vector3 HitVertexCoords
        {
            get { return _hitVertexCoords; }
            set
            {
                // Unlike HitVertex, this only notifies when the value actually changes.
                if (_hitVertexCoords != value)
                {
                    _hitVertexCoords = value;
                    OnPropertyChanged("HitVertexCoords");
                }
            }
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public virtual object Clone()
        {
            // This is a shallow copy. The clone shares the same RenderableSeries, brushes,
            // metadata and boxed values as the original.
            return MemberwiseClone();
        }
    }
}
