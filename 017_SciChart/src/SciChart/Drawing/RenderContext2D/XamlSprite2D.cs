using System;
using System.Windows;
using System.Windows.Controls;
using SciChart.Core.Extensions;
using SciChart.Data.Numerics;
using SciChart.Drawing.Common;

namespace SciChart.Drawing.RenderContext2D
{
    /// <summary>
    /// Internal class for the XamlRenderContext2D, used to represent a 2D sprite as an image
    /// or multiple sprites on a canvas.
    /// </summary>
    internal class XamlSprite2D : ISprite2D, IPathColor, IEquatable<IPathColor>
    {
        /// <summary>
        /// Wraps an element that serves as a template. The draw calls place copies of it, never the
        /// element itself.
        /// </summary>
        private FrameworkElement _element;
        private float _width;
        private float _height;

        public XamlSprite2D(FrameworkElement element)
        {
            _element = element;
            // The element is measured when it is created, so Width and Height hold its desired
            // size at that moment.
            element.MeasureArrange();
            Width = (float)_element.DesiredSize.Width;
            Height = (float)_element.DesiredSize.Height;
        }

        public void Dispose()
        {
        }

        #region ISpriteResource Implementation

        /// <summary>
        /// Gets the width of the sprite in pixels
        /// </summary>
        public float Width
        {
            get { return _width; }
            private set { _width = value; }
        }

        /// <summary>
        /// Gets the height of the sprite in pixels
        /// </summary>
        public float Height
        {
            get { return _height; }
            private set { _height = value; }
        }

        #endregion

        public FrameworkElement Content
        {
            get { return _element; }
        }

        #region IEquatable<IPathColor> Implementation

        public bool Equals(IPathColor other)
        {
            // Equality is by reference only.
            return ReferenceEquals(other, this);
        }

        public System.Windows.Media.Color Color
        {
            get { throw new NotSupportedException(); }
        }

        public int ColorCode
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Always reports transparent. A sprite has no single colour, and Color and ColorCode
        /// throw.
        /// </summary>
        public bool IsTransparent
        {
            get { return true; }
        }

        #endregion
    }
}
