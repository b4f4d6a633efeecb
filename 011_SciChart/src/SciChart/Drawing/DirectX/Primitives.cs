/*
 * Holds the per-draw data for rectangle rendering: vertex and index counts, a vertex, a topology,
 * a constant block, two shader resource views and a pen. The constant block's byte layout is fixed
 * explicitly so it can be copied straight into a GPU constant buffer.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Media;

using SciChart.Core.Framework;
using SciChart.Drawing.Common;

using SharpDX;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;

using PrimitiveTopology = SharpDX.Direct3D.PrimitiveTopology;

namespace SciChart.Drawing.DirectX
{
    internal class RectangleShape
    {
        public RectangleShape()
        {
        }

        public int VerticesCount;

        public int IndicesCount;

        internal RectangleVertex Vertex;

        public PrimitiveTopology PrimitiveTopology;

        internal RectangleConstants Constants;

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
        private ShaderResourceView _heightsMapResourceView;
        private IPen2D _pen;
        public ShaderResourceView HeightsMapResourceView
        {
            get
            {
                return _heightsMapResourceView;
            }
            set
            {
                _heightsMapResourceView = value;
            }
        }

        public IPen2D Pen
        {
            get
            {
                return _pen;
            }
            set
            {
                _pen = value;
            }
        }
    }

    /// <summary>
    /// 112 bytes is seven 16-byte registers; each Vector4 starts on a 16-byte boundary, and the
    /// eight floats fill the two registers in between.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 112)]
    struct RectangleConstants
    {
        [FieldOffset(0)]
        public Vector4 Transform;

        [FieldOffset(16)]
        public float HeightChannel;

        [FieldOffset(20)]
        public float WidthChannel;

        [FieldOffset(24)]
        public float WidthUV;

        [FieldOffset(28)]
        public float HeightUV;

        [FieldOffset(32)]
        public float U;

        [FieldOffset(36)]
        public float V;

        [FieldOffset(40)]
        public float AmbientBarColor;

        /// <summary>
        /// This slot pads the float group to a full 16-byte register so that LightColor starts at
        /// offset 48.
        /// </summary>
        [FieldOffset(44)]
        public float Unused;

        [FieldOffset(48)]
        public Vector4 LightColor;

        [FieldOffset(64)]
        public Vector4 LightPosition;

        [FieldOffset(80)]
        public Vector4 ClipRect;

        [FieldOffset(96)]
        public Vector4 HeightsSize;

        public bool Equals(RectangleConstants other)
        {
            return Transform.Equals(other.Transform) && HeightChannel.Equals(other.HeightChannel) && WidthChannel.Equals(other.WidthChannel) && WidthUV.Equals(other.WidthUV) && HeightUV.Equals(other.HeightUV) && U.Equals(other.U) && V.Equals(other.V) && AmbientBarColor.Equals(other.AmbientBarColor) && Unused.Equals(other.Unused) && LightColor.Equals(other.LightColor) && LightPosition.Equals(other.LightPosition) && ClipRect.Equals(other.ClipRect) && HeightsSize.Equals(other.HeightsSize);
        }

        public override int GetHashCode()
        {
            // Only the fields up to Unused feed the hash. Values that compare equal still hash
            // equal, but values that differ only in the light, clip or heights vectors collide.
            return (((((((Transform.GetHashCode() * 397 ^ HeightChannel.GetHashCode()) * 397 ^ WidthChannel.GetHashCode()) * 397 ^ WidthUV.GetHashCode()) * 397 ^ HeightUV.GetHashCode()) * 397 ^ U.GetHashCode()) * 397 ^ V.GetHashCode()) * 397 ^ AmbientBarColor.GetHashCode()) * 397 ^ Unused.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            // Checking the type first avoids an invalid cast when obj is boxed as some other type.
            return obj is RectangleConstants && Equals((RectangleConstants)obj);   
        }
    }
}
