namespace SciChart.Drawing.DirectX.Common
{
    using System;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    using global::SharpDX.Direct3D11;

    using SciChart.Core.Extensions;
    using SciChart.Core.Framework;
    using SciChart.Drawing.Common;

    /// <summary>
    ///   Base class for <see cref="ISprite2D" />  - things which can neatly be converted to
    ///   a Texture2D/ShaderResourceView pair
    /// </summary>
    internal abstract class Textureable : ISprite2D
    {
        /// <summary>
        ///   The render context used to instantiate this object
        /// </summary>
        private readonly Direct3D11RenderContext renderContext;

        /// <summary>
        ///   The <see cref="DxRenderContext" /> which provides the Direct3D11 device
        /// </summary>
        private readonly DxRenderContext dxRenderContext;
        /// <summary>
        /// Set by the deferred dispose action and cleared after a rebuild. While it is true the
        /// getters recreate the texture and view, so a disposed instance can be drawn again.
        /// </summary>
        private volatile bool isDisposed;
        private Texture2D texture;
        private float height;
        private float width;
        private object cachedObject;
        private ShaderResourceView cachedShaderResourceView;
        private readonly long frameIndex;

        /// <summary>
        /// Gets the <see cref="DxRenderContext"/> used to create the textures of this <see cref="Textureable"/> object
        /// </summary>
        public DxRenderContext DxRenderContext
        {
            get { return this.dxRenderContext; }
        }

        public long FrameIndex
        {
            get { return this.frameIndex; }
        }

        /// <summary>
        ///   Returns the object (usually the Brush) which was used to instantiate this <see cref="Texture2D" />
        /// </summary>
        public object CachedObject
        {
            get { return cachedObject; }
            protected set { cachedObject = value; }
        }

        /// <summary>
        ///   Returns the ShaderResourceView , used when drawing the Texture2DBrush to device
        /// </summary>
        public ShaderResourceView CachedShaderResourceView
        {
            get { return cachedShaderResourceView; }
            protected set { cachedShaderResourceView = value; }
        }

        public bool IsDisposed
        {
            get { return isDisposed; }
        }

        public float Width
        {
            get { return width; }
            protected set { width = value; }
        }

        public float Height
        {
            get { return height; }
            protected set { height = value; }
        }

        public Color Color
        {
            get { throw new InvalidOperationException("This property is not supported"); }
        }

        public int ColorCode
        {
            get { throw new InvalidOperationException("This property is not supported"); }
        }

        public bool IsTransparent
        {
            get { return true; }
        }

        /// <summary>
        /// Only the first context is null-checked. The second supplies the device used whenever the
        /// texture is built.
        /// </summary>
        protected Textureable(Direct3D11RenderContext dxRenderContext, DxRenderContext dxContext, long frameIndex)
        {
            Guard.ArgumentNotNull(dxRenderContext, "dxRenderContext");

            this.renderContext = dxRenderContext;
            this.dxRenderContext = dxContext;
            this.frameIndex = frameIndex;
        }

        protected abstract BitmapSource GetBitmapSource();

        /// <summary>
        /// Equality is by reference only.
        /// </summary>
        public bool Equals(IPathColor other)
        {
            return ReferenceEquals(this, other);
        }

        /// <summary>
        /// Builds the texture and view lazily from GetBitmapSource on the first call, and again
        /// after a dispose has run.
        /// </summary>
        public ShaderResourceView GetShaderResourceView()
        {
            if (this.CachedShaderResourceView == null || isDisposed)
            {
                var bmp = this.GetBitmapSource();

                texture = bmp.ToTexture();
                this.CachedShaderResourceView = new ShaderResourceView(DxRenderContext.D3D11Device, texture);
                isDisposed = false;
            }

            return this.CachedShaderResourceView;
        }

        /// <summary>
        /// Gets the underlying texture for DirectX
        /// </summary>
        public Texture2D GetTexture()
        {
            // Uses the same rebuild test as GetShaderResourceView, so whichever getter runs first
            // creates both the texture and its view, and the other reuses them.
            if (this.CachedShaderResourceView == null || isDisposed)
            {
                var bmp = this.GetBitmapSource();

                texture = bmp.ToTexture();
                this.CachedShaderResourceView = new ShaderResourceView(DxRenderContext.D3D11Device, texture);
                isDisposed = false;
            }

            return texture;
        }

        public void Dispose()
        {
            // Release is queued until the current draw completes, so a view already bound for this
            // frame stays valid. isDisposed only becomes true when the queued action runs.
            renderContext.DisposeResourceAfterDraw(new DisposableAction(() =>
            {
                texture.SafeDispose();
                texture = null;

                CachedShaderResourceView.SafeDispose();
                CachedShaderResourceView = null;

                isDisposed = true;
            }));
        }
    }
}
