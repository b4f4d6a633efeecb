using System.Collections.Generic;

using SciChart.Data;
using SciChart.Drawing.Common;

using SharpDX;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;

using PrimitiveTopology = SharpDX.Direct3D.PrimitiveTopology;

namespace SciChart.Drawing.DirectX.Context.D3D11
{
    /// <summary>
    /// Constant buffer that is used for passing orthogonal projection parameters to a vertex shader
    /// </summary>
    internal struct UberPsPerObjectCB
    {
        public PsConstants UberPsPerObject;
    }

    /// <summary>
    /// Single operation defining what will be drawn in what manner on next commit call
    /// </summary>
    internal class UberOperation
    {
        /// <summary>
        /// StartIndex and Count select the range of vertices in the effect's buffer that this
        /// operation draws.
        /// </summary>
        public int StartIndex;
        public int Count;

        public PixelShaderEffectType PsEffectType;

        public PrimitiveTopology Topology;

        // Constant buffer setter for per operation data 
        public System.Action<Effect> ConstBufSetter;

        public PsConstants PsConstants;
        public ShaderResourceView ShaderResourceView;
        public ShaderResourceView ShaderResourceView2;

        /// <summary>
        /// Ellipse batching compares this value by reference to decide whether a point can extend
        /// the current operation.
        /// </summary>
        public IPen2D Pen;
    }

    /// <summary>
    /// Enumerates all topologies and scheduled IA state switch
    /// </summary>
    internal struct UberOperationRecord
    {
        public UberOperation Operation;
        /// <summary>
        /// Null means the input assembler keeps the previous topology.
        /// </summary>
        public PrimitiveTopology? TopologyChange;
    }

    /// <summary>
    /// Singular point in time appearance for topology state
    /// Contain information that IA must actually change
    /// </summary>
    internal struct TopologyPoint
    {
        public int Location;
        public PrimitiveTopology? TopologyChange;
    }

    /// <summary>
    /// A container that can form <see cref="IDrawable"/> instance to render it with GPU
    /// PixelShaderEffectType is currently not used
    /// </summary>
    internal struct UberVertexRenderList<TUberVertex>
    {
        public List<TUberVertex> Vertecies;
        public List<uint> Indecies;

        public PixelShaderEffectType PsEffectType;
    }
}
