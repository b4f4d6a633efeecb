namespace SciChart.Charting3D.Model
{
    using System.Windows.Media;

    /// <summary>
    /// The metadata of one point of a 3D series: its selection, colour and scale.
    /// </summary>
    public class PointMetadata3D : IPointMetadata3D
    {
        public IDataSeries3D Parent { get; set; }

        public bool IsSelected { get; set; }

        public Color? VertexColor { get; set; }

        /// <summary>
        /// 1 draws the point marker at its own size.
        /// </summary>
        public float PointScale { get; set; } = 1f;
    }
}
