using System;
using System.Windows.Media;

using SciChart.Drawing.Common;

namespace SciChart.Drawing.HighQualityRasterizer
{
    /// <summary>
    /// Represents a simple color brush for use in the Hq2d renderer.
    /// </summary>
    internal struct HqBrush : IBrush2D, IEquatable<IPathColor>
    {
        #region Fields

        private Color _color;
        private bool _alphaBlend;
        private bool _isTransparent;
        #endregion

        #region Equals and GetHashCode overrides
        /// <summary>
        /// Compares an HqBrush with another HqBrush
        /// </summary>
        /// <param name="other">The other object</param>
        public bool Equals(HqBrush other)
        {
            // Only colour and blending mode take part; the transparency flag is left out, matching
            // GetHashCode.
            return _color.Equals(other._color) && _alphaBlend == other._alphaBlend;
        }

        public bool Equals(IPathColor other)
        {
            return Equals((object)other);
        }

        /// <summary>
        /// Compares an HqBrush with another object
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // Any other IPathColor implementation, even with the same colour, compares unequal.
            return obj is HqBrush && Equals((HqBrush)obj);
        }

        /// <summary>
        /// Overridden, Gets a hash code of the Object
        /// </summary>
        public override int GetHashCode()
        {
            // Multiplying by 397 before the XOR keeps the colour and blend flag from cancelling
            // each other out.
            return (_color.GetHashCode()*397) ^ _alphaBlend.GetHashCode();
        }
        #endregion

        internal HqBrush(Color color, bool alphaBlend, double opacity = 1.0)
            : this()
        {
            // Taken from the incoming alpha before opacity is applied, so a visible colour scaled
            // to zero alpha still reports not transparent.
            _isTransparent = color.A == 0;
            // Opacity scales only alpha, truncated to a byte: A=200 at opacity 0.5 gives 100. An
            // opacity above 1 can overflow the byte cast.
            _color = Color.FromArgb((byte) (color.A*opacity), color.R, color.G, color.B);
            _alphaBlend = alphaBlend;
        }

        /// <summary>
        /// Gets the color of the brush
        /// </summary>
        public Color Color
        {
            get
            {
                return _color;
            }
        }

        /// <summary>
        /// Always -1 for this brush type.
        /// </summary>
        public int ColorCode { get { return -1; } }

        /// <summary>
        /// Gets the Alpha channel blending mode
        /// </summary>
        public bool AlphaBlend
        {
            get
            {
                return _alphaBlend;
            }
        }

        /// <summary>
        /// Gets whether the brush is transparent because color.A == 0
        /// </summary>
        public bool IsTransparent
        {
            get
            {
                return _isTransparent;
            }
        }

        #region IDisposable Support
        public void Dispose()
        {
            
        }
        #endregion
    }
}
