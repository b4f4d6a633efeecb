using SciChart.Charting3D.RenderableSeries;

namespace SciChart.Charting3D.Model.ChartData
{
    /// <summary>
    /// Hit info for XYZ point series. It adds the index of the vertex that was hit to the common
    /// SeriesInfo3D data.
    /// </summary>
    public class BaseXyzSeriesInfo3D : SeriesInfo3D
    {
        private uint _vertexId;

        public BaseXyzSeriesInfo3D(IRenderableSeries3D rSeries, uint entityId, HitTestInfo3D hitTestInfo) : base(rSeries, entityId, hitTestInfo)
        {
        }

        /// <summary>
        /// The zero-based index of the vertices within the 3D series that were hit
        /// </summary>
        public uint VertexId
        {
            get { return _vertexId; }
            set
            {
                // Notification is raised only when the value actually changes. Setting the same
                // index again is silent.
                if (_vertexId != value)
                {
                    _vertexId = value;
                    OnPropertyChanged("VertexId");
                }
            }
        }
    }
}
