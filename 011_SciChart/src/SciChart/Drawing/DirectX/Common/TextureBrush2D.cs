/*
 * Renders an arbitrary WPF brush into a Direct3D11 texture so the DirectX renderer can fill shapes
 * with it. GetShaderResourceView first looks in the context's texture cache. On a miss it paints a
 * clone of the brush onto a WPF Rectangle, captures that with RenderTargetBitmap, converts the
 * bitmap to a texture and stores it in the cache. It then wraps the texture in a view, which it
 * keeps until the requested size changes. Releasing the view is handed to the render context so it
 * happens after drawing.
 */
namespace SciChart.Drawing.DirectX.Common
{
    using System;
    using System.Windows;                         
    using System.Windows.Media;                  
    using System.Windows.Media.Imaging;          
    using global::SharpDX.Direct3D11;
    using SciChart.Core.Extensions;
    using SciChart.Core.Framework;
    using SciChart.Drawing.Common;
    using Rect = System.Windows.Rect;
    using Rectangle = System.Windows.Shapes.Rectangle;
    using Size = System.Windows.Size;

    /// <summary>
    /// A texture brush 2D class for rendering complex brushes using DirectX
    /// </summary>
    internal class TextureBrush2D : IBrush2D
    {
        /// <summary>
        /// The render context which disposes this <see cref="TextureBrush2D"/> after drawing
        /// </summary>
        private readonly IRenderContext2D renderContext;

        /// <summary>
        /// A WPF <see cref="System.Windows.Media.Brush"/> value which caused the creation of this <see cref="TextureBrush2D"/>
        /// </summary>
        private readonly Brush brush;

        /// <summary>
        /// The <see cref="DxRenderContext"/> used to instantiate this object
        /// </summary>
        private readonly DxRenderContext dxRenderContext;
        /// <summary>
        /// Created on first request and replaced on a size change; the old one is released through
        /// DisposeAfterDraw.
        /// </summary>
        private ShaderResourceView textureBrush2DTextureResourceView;
        /// <summary>
        /// Set only when the deferred dispose action actually runs, so requests between Dispose and
        /// the end of the draw still succeed.
        /// </summary>
        private volatile bool isDisposed;
        private Size prevSize = Size.Empty;

        private TextureMappingMode mappingMode;
        private bool isTransparent;

        public TextureBrush2D(IRenderContext2D renderContext2D, Brush brush, DxRenderContext dxContext, TextureMappingMode mappingMode)
        {
            MappingMode = mappingMode;

            // Computed once here: only zero opacity or a fully transparent solid colour counts, so
            // a gradient with transparent stops is not treated as transparent.
            this.isTransparent = brush.Opacity == 0d || (brush is SolidColorBrush && ((SolidColorBrush)brush).Color.A == 0);

            this.renderContext = renderContext2D;
            this.brush = brush;
            this.dxRenderContext = dxContext;
        }

        public Color Color
        {
            get { throw new InvalidOperationException("This property is not supported"); }
        }

        public int ColorCode
        {
            get { throw new InvalidOperationException("This property is not supported"); }
        }

        public bool AlphaBlend
        {
            get { throw new InvalidOperationException("This property is not supported"); }
        }

        public TextureMappingMode MappingMode
        {
            get { return mappingMode; }
            private set { mappingMode = value; }
        }

        public bool IsTransparent
        {
            get { return this.isTransparent; }
            private set { this.isTransparent = value; }
        }

        public void Dispose()
        {
            // Release is queued rather than immediate because a draw in progress may still
            // reference the view.
            System.Action disposeAction = () =>
            {
                textureBrush2DTextureResourceView.SafeDispose();
                this.isDisposed = true;
            };

            DisposeAfterDraw(disposeAction);
        }

        private void DisposeAfterDraw(System.Action disposeAction)
        {
            var context = this.renderContext;
            if (context != null)
            {
                context.DisposeResourceAfterDraw(new DisposableAction(disposeAction));
            }
            else
            {
                // Without a render context, the action runs at once.
                disposeAction();
            }
        }

        public ShaderResourceView GetShaderResourceView(Size textureSize, int foregroundZIndex, double rotationAngleDegrees = 0.0)
        {
            if (!dxRenderContext.Started)
            {
                throw new InvalidOperationException();
            }

            if (this.isDisposed)
            {
                throw new InvalidOperationException("Unable to Draw using this TextureBrush as the object has been disposed");
            }

            // With PerPrimitive mapping, a size change is ignored once a view exists. For example,
            // a first call at 10x10 and a second at 20x20 both return the 10x10 texture.
            bool shouldUpdateBitmap = this.textureBrush2DTextureResourceView == null || (textureSize != this.prevSize && this.MappingMode != TextureMappingMode.PerPrimitive);
            if (shouldUpdateBitmap)
            {
                // The clone is rotated, not the original, because the original brush is the cache
                // key together with the separate angle.
                Brush finalBrush = this.brush.Clone();
                var cachedTextureInfo = dxRenderContext.TextureCache.GetEntry(textureSize, this.brush, rotationAngleDegrees, foregroundZIndex);

                if (cachedTextureInfo == null)
                {
                    if (Math.Abs(rotationAngleDegrees) > double.Epsilon)
                    {
                        finalBrush.RotateBrush(rotationAngleDegrees, textureSize.Width / 2, textureSize.Height / 2);
                    }

                    //This is used to render brushes that are complex into a texture 
                    Rectangle rect = new Rectangle { Width = textureSize.Width, Height = textureSize.Height, Fill = finalBrush };

                    // The Rectangle must be measured and arranged to get a layout size before
                    // RenderTargetBitmap can draw it.
                    rect.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                    rect.Arrange(new Rect(new Point(), rect.DesiredSize));

                    // At 96 DPI one pixel equals one device-independent unit. Sizes are truncated,
                    // so 100.7 becomes 100. Pbgra32 uses 4 bytes per pixel, which is the factor in
                    // the byte count below: 100x50 gives 20000 bytes.
                    var renderTarget = new RenderTargetBitmap((int)textureSize.Width, (int)textureSize.Height, 96d, 96d, PixelFormats.Pbgra32);
                    renderTarget.Render(rect);

                    cachedTextureInfo = renderTarget.ToTexture();

                    dxRenderContext.TextureCache.AddOrUpdateEntry(textureSize, this.brush, rotationAngleDegrees, cachedTextureInfo, renderTarget.PixelHeight * renderTarget.PixelWidth * 4, foregroundZIndex);
                }

                if (this.textureBrush2DTextureResourceView != null)
                {
                    // The replaced view may still be bound for the current draw, so it is also
                    // released after drawing.
                    DisposeAfterDraw(this.textureBrush2DTextureResourceView.Dispose);
                }

                // Create the shader resource view from the texture
                this.textureBrush2DTextureResourceView = new ShaderResourceView(dxRenderContext.D3D11Device, cachedTextureInfo);

                // Update the brush size
                this.prevSize = textureSize;
            }

            return this.textureBrush2DTextureResourceView;
        }

        public bool Equals(IPathColor other)
        {
            return ReferenceEquals(this, other);
        }
    }
}
