/*
 * Issues and releases uint entity ids, and converts entity and vertex pairs to and from a
 * VertexId.
 */
namespace SciChart.Charting3D.Primitives
{
    using System.Windows;

    public interface IEntityIdProvider
    {
        uint GetEntityId();

        void ReleaseEntityId(uint id);

        VertexId EncodeVertexId(uint entity, uint vertex);

        void DecodeVertexId(VertexId vertexId, out uint entity, out uint vertex);
    }
}
