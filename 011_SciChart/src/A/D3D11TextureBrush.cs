using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Drawing.Common;

using SharpDX.Direct3D11;

namespace A
{
    /// <summary>
    /// Specifies a texture brush which is a factory to produce unique textures using the same render context and texture handler
    /// </summary>
    /// <seealso cref="IBrush2D" />
    internal class D3D11TextureBrush : IBrush2D
    {
        /// <summary>
        /// The brush is kept unmodified so that every new texture starts from the original, not
        /// from a previously rotated clone.
        /// </summary>
        private readonly IRenderContext2D renderContext;
        private readonly Brush brush;
        private readonly D3D11TextureHandler textureHandler;

        /// <summary>
        /// Starts empty so the first call always builds a texture; after that, a differing size
        /// triggers a rebuild unless the mapping is relative to the bounding box.
        /// </summary>
        private Size lastSize = Size.Empty;
        private ShaderResourceView shaderResourceView;
        /// <summary>
        /// Volatile because DisposeResources may run later from the render context's after-draw
        /// queue, on a different call path than drawing.
        /// </summary>
        private volatile bool isDisposed;
        private TextureMappingMode mappingMode;
        private bool isTransparent;

        /// <summary>
        /// Initializes a new instance of the <see cref="D3D11TextureBrush" /> class.
        /// </summary>
        /// <param name="renderContext">The render context.</param>
        /// <param name="brush">The brush.</param>
        /// <param name="textureHandler">The texture handler.</param>
        /// <param name="mappingMode">The mapping mode.</param>
        public D3D11TextureBrush(IRenderContext2D renderContext, Brush brush, D3D11TextureHandler textureHandler, TextureMappingMode mappingMode)
        {
            this.MappingMode = mappingMode;
            // A zero brush opacity or a solid colour with zero alpha both count as fully
            // transparent; a gradient with transparent stops is not detected here.
            this.IsTransparent = brush.Opacity == 0 || (brush is SolidColorBrush solidColorBrush && solidColorBrush.Color.A == 0);
            this.renderContext = renderContext;
            this.brush = brush;
            this.textureHandler = textureHandler;
        }

        public Color Color => throw new NotSupportedException();

        public int ColorCode => throw new NotSupportedException();

        public bool AlphaBlend => throw new NotSupportedException();

        /// <summary>
        /// Gets the mapping mode used for the texture
        /// </summary>
        public TextureMappingMode MappingMode
        {
            get => this.mappingMode;
            private set => this.mappingMode = value;
        }

        /// <summary>
        /// Indicates whether or not the texture is entirely transparent
        /// </summary>
        /// <value><c>true</c> if this instance is transparent; otherwise, <c>false</c>.</value>
        public bool IsTransparent
        {
            get => this.isTransparent;
            private set => this.isTransparent = value;
        }

        public void Dispose()
        {
            // Disposal is deferred through the render context when one exists, so the shader
            // resource view is not released while the current draw still uses it.
            this.DisposeAfterDraw(this.DisposeResources);
        }

        private void DisposeAfterDraw(Action action)
        {
            if (this.renderContext == null)
            {
                action();
            }
            else
            {
                this.renderContext.DisposeResourceAfterDraw(new DisposableAction(action));
            }
        }

        /// <summary>
        /// Gets the shader resource view.
        /// </summary>
        /// <param name="bounds">The bounds.</param>
        /// <param name="objectHash">The object hash.</param>
        /// <param name="angle">The angle.</param>
        public ShaderResourceView GetShaderResourceView(Size bounds, int objectHash, double angle = 0)
        {
            // Both the device and the texture cache come from the handler, so drawing before
            // Initialize has nothing to build textures with.
            if (!this.textureHandler.Started)
            {
                throw new InvalidOperationException();
            }

            if (this.isDisposed)
            {
                throw new InvalidOperationException("Unable to Draw using this TextureBrush as the object has been disposed");
            }

            // Create a new texture when the size changes
            if (this.shaderResourceView == null || (this.lastSize != bounds && this.MappingMode != TextureMappingMode.RelativeToBoundingBox))
            {
                // Clone the brush
                Brush modifiedBrush = this.brush.Clone();
                // The cache is looked up and filled with the original brush; the key holds the
                // angle of the rotated clone.
                Texture2D texture = this.textureHandler.TextureCache.Get(bounds, this.brush, angle, objectHash);

                if (texture == null)
                {
                    // rotate the brush
                    if (Math.Abs(angle) > double.Epsilon)
                    {
                        // Rotation is about the centre of the bounds, e.g. 200x100 bounds rotate
                        // around (100, 50).
                        modifiedBrush.D(angle, bounds.Width / 2, bounds.Height / 2);
                    }
                    
                    var rectangle = new Rectangle
                    {
                        Width = bounds.Width,
                        Height = bounds.Height,
                        Fill = modifiedBrush
                    };

                    // An unparented Rectangle has no layout pass of its own, so measuring and
                    // arranging it here gives it a size before it is rendered to the bitmap.
                    rectangle.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    rectangle.Arrange(new Rect(new Point(), rectangle.DesiredSize));
                    // Fractional bounds are truncated, e.g. 10.7 x 4.2 renders a 10 x 4 bitmap; a
                    // zero or negative size makes the bitmap constructor throw.
                    RenderTargetBitmap bmp = new RenderTargetBitmap((int)bounds.Width, (int)bounds.Height, 96, 96, PixelFormats.Pbgra32);
                    bmp.Render(rectangle);

                    PngBitmapEncoder encoder = new PngBitmapEncoder();

                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        encoder.Frames.Add(BitmapFrame.Create(bmp));
                        encoder.Save(memoryStream);
                        byte[] bitmapData = new byte[memoryStream.Length];
                        memoryStream.Position = 0;
                        memoryStream.Read(bitmapData, 0, bitmapData.Length);
                    }

                    texture = LQC.D(bmp);
                    // Four bytes per Pbgra32 pixel, e.g. 256 x 128 gives 131,072 bytes counted
                    // against the cache limit.
                    int sizeInBytes = bmp.PixelHeight * bmp.PixelWidth * 4;
                    this.textureHandler.TextureCache.Add(bounds, this.brush, angle, texture, sizeInBytes, objectHash);
                }

                if (this.shaderResourceView != null)
                {
                    this.DisposeAfterDraw(this.shaderResourceView.Dispose);
                }

                // A new view is created over the cached texture each time; the texture itself
                // stays owned by the cache and is disposed only by it.
                this.shaderResourceView = new ShaderResourceView(this.textureHandler.D3D11Device, texture);
                this.lastSize = bounds;
            }

            return this.shaderResourceView;
        }

        public bool Equals(IPathColor other)
        {
            return this == other;
        }

        private void DisposeResources()
        {
            if (this.shaderResourceView != null)
            {
                this.shaderResourceView.Dispose();
            }

            this.isDisposed = true;
        }
    }
}
