/*
 * Holds the per-draw data for uniform grid rendering: counts, a vertex, a topology, a constant
 * block and one shader resource view. The constant block is laid out byte by byte for copying into
 * a GPU constant buffer. Its equality and hashing cover all nine fields.
 */
using System;
using System.Runtime.InteropServices;

using SciChart.Core.Framework;

using SharpDX;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;

using PrimitiveTopology = SharpDX.Direct3D.PrimitiveTopology;

namespace SciChart.Drawing.DirectX
{
    internal class UniformGridShape
    {
        public UniformGridShape()
        {
        }

        public int VerticesCount;

        public int IndicesCount;

        internal UniformGridVertex Vertex;

        public PrimitiveTopology PrimitiveTopology;

        internal UniformGridConstants Constants;

        public ShaderResourceView ShaderResourceView
        {
            get
            {
                return _shaderResourceView;
            }
            set
            {
                _shaderResourceView = value;
            }
        }

        private ShaderResourceView _shaderResourceView;
    }

    /// <summary>
    /// 384 bytes is five 64-byte matrices (320) plus four 16-byte vectors (64), a multiple of 16 as
    /// Direct3D 11 requires for constant buffer sizes.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 384)]
    struct UniformGridConstants
    {
        [FieldOffset(0)]
        public Matrix WorldViewProjection;

        [FieldOffset(64)]
        public Matrix ViewInverse;

        [FieldOffset(128)]
        public Matrix World;

        [FieldOffset(192)]
        public Matrix InversedWorld;

        [FieldOffset(256)]
        public Matrix InversedWorldTranspose;

        [FieldOffset(320)]
        public Vector4 WorldSize;

        [FieldOffset(336)]
        public Vector4 WorldMinimum;

        [FieldOffset(352)]
        public Vector4 WorldMaximum;

        [FieldOffset(368)]
        public Vector4 ClipRect;

        public bool Equals(UniformGridConstants other)
        {
            return WorldViewProjection.Equals(other.WorldViewProjection) && ViewInverse.Equals(other.ViewInverse) && World.Equals(other.World) && InversedWorld.Equals(other.InversedWorld) && InversedWorldTranspose.Equals(other.InversedWorldTranspose) && WorldSize.Equals(other.WorldSize) && WorldMinimum.Equals(other.WorldMinimum) && WorldMaximum.Equals(other.WorldMaximum) && ClipRect.Equals(other.ClipRect);
        }

        public override int GetHashCode()
        {
            // Every field feeds the hash, so it agrees with Equals field for field.
            return (((((((WorldViewProjection.GetHashCode() * 397 ^ ViewInverse.GetHashCode()) * 397 ^ World.GetHashCode()) * 397 ^ InversedWorld.GetHashCode()) * 397 ^ InversedWorldTranspose.GetHashCode()) * 397 ^ WorldSize.GetHashCode()) * 397 ^ WorldMinimum.GetHashCode()) * 397 ^ WorldMaximum.GetHashCode()) * 397 ^ ClipRect.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            return obj is UniformGridConstants && Equals((UniformGridConstants)obj);   
        }
    }
}
