/*
 * Presents a caller-supplied WriteableBitmap as a 2D sprite sized by its pixel dimensions. The
 * bitmap is exposed unchanged through the WriteableBitmap property, and Dispose does nothing, so
 * the caller stays responsible for it. Colour members are not supported: Color and ColorCode
 * throw, IsTransparent is fixed at true, and equality is by reference.
 */
#region Dependency Files
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using SciChart.Drawing.Common;
#endregion

namespace SciChart.Drawing.Rendering.Wpf
{
    /// <summary>
    /// A wpf implementation of the <see cref="ISprite2D"/> interface backed by a WriteableBitmap
    /// </summary>
    class WriteableBitmapCanvas : ISprite2D, IDisposable
    {
        private readonly WriteableBitmap writeableBitmap;

        private float width;
        private float height;

        /// <summary>
        /// Initializes a new instance of the <see cref="WriteableBitmapCanvas"/> class.
        /// </summary>
        /// <param name="writeableBitmap">The WriteableBitmap.</param>
        public WriteableBitmapCanvas(WriteableBitmap writeableBitmap)
        {
            this.writeableBitmap = writeableBitmap;
            // Width and Height are read once here and stored as floats; their setters are private,
            // so nothing outside this class changes them.
            this.Width = this.writeableBitmap.PixelWidth;
            this.Height = this.writeableBitmap.PixelHeight;
        }

        /// <summary>
        /// Gets the underlying WriteableBitmap
        /// </summary>
        public WriteableBitmap WriteableBitmap
        {
            get
            {
                return this.writeableBitmap;
            }
        }

        public void Dispose()
        {
        }

        public float Width
        {
            get { return this.width; }
            private set { this.width = value; }
        }

        public float Height
        {
            get { return this.height; }
            private set { this.height = value; }
        }

        public Color Color
        {
            get { throw new NotImplementedException(); }
        }

        public int ColorCode
        {
            get { throw new NotImplementedException(); }
        }

        public bool IsTransparent
        {
            get { return true; }
        }

        public bool Equals(IPathColor other)
        {
            // With no == overload, this compares references, so a canvas equals only itself.
            return other == this;
        }
        
    }
}
