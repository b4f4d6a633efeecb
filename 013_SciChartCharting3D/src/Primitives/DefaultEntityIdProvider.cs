using System;
using System.Threading;
using SciChart.Charting3D.Interop;
using SciChart.Core;

namespace SciChart.Charting3D.Primitives
{
    /// <summary>
    /// Hands out mesh ids from a pool, so an id given back through ReleaseEntityId is reused before
    /// a new one is minted from the counter.
    /// </summary>
    public class DefaultEntityIdProvider : IEntityIdProvider
    {
        /// <summary>
        /// The mesh id consist from a pair of 32bits integers.
        /// </summary>
        public const int MaxBitsCount = 32;
    
        private readonly int _vertexBits;
        private readonly int _maxMeshId;
        private readonly int _maxVertexId;
    
        private readonly ObjectPool<uint> _idPool;
        private int _currentId;

        /// <summary>
        /// Each id is a whole 32-bit half of the selection id, so mesh and vertex ids run up to the
        /// largest int.
        /// </summary>
        public DefaultEntityIdProvider()
        {
            _vertexBits = MaxBitsCount;
            _maxMeshId = int.MaxValue;
            _maxVertexId = int.MaxValue;
            _idPool = new ObjectPool<uint>();
        }

        /// <summary>
        /// Gets the max mesh index, which is possible in terms of the accuracy chosen int he SelectionDescriptor constructor.
        /// </summary>
        public virtual int MaxMeshId => _maxMeshId;

        /// <summary>
        /// Gets the max vertex index, which is possible in terms of the accuracy chosen int he SelectionDescriptor constructor.
        /// </summary>
        public virtual int MaxVertexId => _maxVertexId;

        /// <summary>
        /// Gets the next unique id for a newly created mesh entity.
        /// </summary>
        /// <returns>The new id.</returns>
        public virtual uint GetEntityId()
        {
            // The increment is atomic, so two threads asking at once never mint the same id; the
            // counter only grows, and pooled ids are returned first.
            var id = _idPool.Get(() => (uint)Interlocked.Increment(ref _currentId));
            // An id equal to MaxMeshId is rejected as well, so usable ids run from 1 up to
            // MaxMeshId - 1. The first minted id is 1 because Increment returns the new value.
            if (id >= MaxMeshId)
            {
                throw new InvalidOperationException("The Maximum Mesh ID has been exceeded. Please see https://www.vendor.example/questions/wpf/maximum-mesh-id");
            }

            return id;
        }
    
        /// <summary>
        /// Releases an <see cref="uint"/> id of an entity that has been erased.
        /// </summary>
        /// <param name="id">The unique id of an entity.</param>
        public void ReleaseEntityId(uint id)
        {
            // No check is made here, so releasing an id twice lets it be handed out twice.
            _idPool.Put(id);
        }

        /// <summary>
        /// Encode multi-part vertex id into a pair ([32bits]:[32bits])
        /// </summary>
        /// <param name="entityId">The mesh entity id</param>
        /// <param name="vertexId">The internal mesh vertex id</param>
        /// <returns>id encoded into ([32bits]:[32bits])</returns>
        public virtual VertexId EncodeVertexId(uint entityId, uint vertexId)
        {
            // The mesh id and the vertex index are packed into one selection id, so a picked
            // vertex can be traced back to its mesh.
            return new VertexId
            {
                Id = BrateZaEngine3D.EncodeSelectionId(entityId, vertexId)
            };
        }

        /// <summary>
        /// Decode encoded vertex id. See <see cref="SelectionDescriptor{TVector3}"/>.
        /// </summary>
        /// <param name="vertexId">Encoded vertex id.</param>
        /// <param name="entity">The object with the vertex</param>
        /// <param name="vertex">The object with the vertex</param>
        public virtual void DecodeVertexId(VertexId vertexId, out uint entity, out uint vertex)
        {
            // This is the reverse of EncodeVertexId and splits the selection id back into its mesh
            // and vertex parts.
            BrateZaEngine3D.DecodeSelectionId(vertexId.Id, out entity, out vertex);
        }

        internal int CurrentId => _currentId;
    }
}
