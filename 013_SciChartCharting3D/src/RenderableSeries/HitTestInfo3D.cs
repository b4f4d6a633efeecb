using SciChart.Charting3D.Primitives;

namespace SciChart.Charting3D.RenderableSeries
{
    /// <summary>
    /// What a hit test on a 3D series found: whether something was hit, the scene entity and
    /// vertex that were hit, and, on a grid, the cell.
    /// </summary>
    public struct HitTestInfo3D
    {
        public static readonly HitTestInfo3D Empty = new HitTestInfo3D();

        public bool IsHit { get; set; }

        public uint EntityId { get; set; }

        public uint VertexId { get; set; }

        public HeightMapIndex IjIndices { get; set; }
    }
}
