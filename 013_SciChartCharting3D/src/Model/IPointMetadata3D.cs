namespace SciChart.Charting3D.Model
{
    using System.Windows.Media;

    /// <summary>
    /// Describes the metadata object used in <see cref="DataSeries.XyzDataSeries3D"/> for point-series
    /// </summary>
    public interface IPointMetadata3D
    {
        /// <summary>
        /// The <see cref="IDataSeries3D"/> which owns this <see cref="IPointMetadata3D"/> instance
        /// </summary>
        IDataSeries3D Parent { get; set; }

        /// <summary>
        /// Indicates whether the point is selected or not
        /// </summary>
        bool IsSelected { get; set; }

        /// <summary>
        /// Specifies the color of the vertex representing this point
        /// </summary>
        Color? VertexColor { get; set; }

        /// <summary>
        /// Specifies the point-scale, which is a multiplier applied to the xyPointMarker for each vertex
        /// </summary>
        float PointScale { get; set; }
    }
}
