using SciChart.Charting3D.RenderableSeries;

namespace SciChart.Charting3D.Model.ChartData
{
    /// <summary>
    /// Hit info for surface mesh series. It records the X and Z grid indices of the cell that was
    /// hit.
    /// </summary>
    public class SurfaceMeshSeriesInfo3D : SeriesInfo3D
    {
        private int _z;
        private int _x;

        public SurfaceMeshSeriesInfo3D(IRenderableSeries3D rSeries, uint entityId, HitTestInfo3D hitTestInfo)
            : base(rSeries, entityId, hitTestInfo)
        {
        }

        /// <summary>
        /// Gets or sets the Z-Index of the datapoint that was hit within the SurfaceMesh
        /// </summary>
        public int Z
        {
            get { return _z; }
            set
            {
                // Notification is raised only when the index actually changes.
                if (_z != value)
                {
                    _z = value;
                    OnPropertyChanged("Z");
                }
            }
        }

        /// <summary>
        /// Gets or sets the X-Index of the datapoint that was hit within the SurfaceMesh
        /// </summary>
        public int X
        {
            get { return _x; }
            set
            {
                if (_x != value)
                {
                    _x = value;
                    OnPropertyChanged("X");
                }
            }
        }
    }

    /// <summary>
    /// Waterfall hits reuse the surface mesh X and Z indices. This subclass adds nothing, but
    /// callers can tell the two types apart.
    /// </summary>
    public class WaterfallSeriesInfo3D : SurfaceMeshSeriesInfo3D
    {
        public WaterfallSeriesInfo3D(IRenderableSeries3D rSeries, uint entityId, HitTestInfo3D hitTestInfo)
            : base(rSeries, entityId, hitTestInfo)
        {
        }
    }
}
