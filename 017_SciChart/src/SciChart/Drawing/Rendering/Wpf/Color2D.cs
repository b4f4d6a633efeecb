/*
 * Immutable value holding a WPF colour plus alpha-blend and transparency flags for 2D drawing. The
 * constructor scales alpha by an opacity factor, but transparency is read from the alpha before
 * scaling. Equality and hashing use only the scaled colour and the blend flag, so every Equals
 * overload agrees with GetHashCode.
 */
#region Dependency Files
using System;
using System.Windows.Media;

using SciChart.Drawing.Common;
#endregion

namespace SciChart.Drawing.Rendering.Wpf
{
    internal struct Color2D : IBrush2D, IPathColor
    {
        private Color _color;
        private bool 
            _alphaBlend, 
            _transparent;

        internal Color2D(Color isRgb, bool alphaBlend, double opacity = 1.0)
        {
            // Read before opacity is applied, so only an input alpha of 0 marks the value
            // transparent.
            _transparent = isRgb.A == 0;
            // The byte cast truncates: alpha 255 at opacity 0.5 gives 127.5, stored as 127.
            _color = Color.FromArgb((byte)(isRgb.A * opacity), isRgb.R, isRgb.G, isRgb.B);
            _alphaBlend = alphaBlend;
        }

        public bool Equals(Color2D obj)
        {
            return _color.Equals(obj._color)
                && _alphaBlend == obj._alphaBlend;

        }

        #region IPathColor Members

        public bool Equals(IPathColor other)
        {
            // Boxing routes to the object overload, so only another Color2D can compare equal.
            return this.Equals((object)other);
        }

        #endregion

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (obj is Color2D)
                return Equals((Color2D)obj);
            else
                return false;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Unchecked lets the multiplication wrap rather than throw on overflow.
                return (_color.GetHashCode() * 397) ^ (_alphaBlend.GetHashCode());
            }
        }

        #region IColor Members

        public Color Color
        {
            get { return this._color; }
        }

        public int ColorCode
        {
            get
            {
                return -1;
            }
        }

        #endregion

        #region IBrush2D Members

        public bool AlphaBlend
        {
            get { return this._alphaBlend; }
        }

        public bool IsTransparent
        {
            get { return this._transparent; }
        }

        #endregion


        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
