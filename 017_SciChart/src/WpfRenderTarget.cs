using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;

using SciChart.Charting2D.Interop;
using SciChart.Core.Extensions;
using SciChart.Drawing.Common;

internal abstract class WpfRenderTarget : RenderSurfaceBase2, IDisposable
{
    private readonly object _sync = new object();

    /// <summary>
    /// Guarded by _sync in every method except BindTarget.
    /// </summary>
    protected TSRWPFTarget target;

    protected ImageSource source;

    protected Image targetImage;

    private bool _isDisposed;

    public int PixelWidth { get; private set; }

    public int PixelHeight { get; private set; }

    public bool IsOpen
    {
        get
        {
            lock (_sync)
            {
                return target != null;
            }
        }
    }

    /// <summary>
    /// Frees the native target if Dispose was never called.
    /// </summary>
    ~WpfRenderTarget()
    {
        Dispose();
    }

    protected abstract void CopyPixelsToBitmap();

    public IRenderContext2D CreateRenderContext(Image image, ImageSource imageSource, int width, int height, Dictionary<FontCacheKey, ISprite2D> cachedTextures)
    {
        if (_isDisposed)
            throw new System.InvalidOperationException("GetCopyForTextureRendering outcome is only allowed when context is disposed");

        if (width <= 0)
            throw new ArgumentException("Width should be over zero");

        if (height <= 0)
            throw new ArgumentException("Width should be over zero");

        // Only stores the image, size and source; the native target is built later by
        // UpdateTarget.
        targetImage = image;

        PixelWidth = width;
        source = imageSource;
        PixelHeight = height;

        return new VxRenderContext(this, cachedTextures, false);
    }

    #region Init context

    public void UpdateTarget()
    {
        lock (_sync)
        {
            // If lost or width / height changed, recreated DX resources
            if (target == null
                || target.GetWidth() != PixelWidth
                || target.GetHeight() != PixelHeight)
            {
                CreateTarget();
            }

            // Bind GPU resources to the render target so we can start drawing
            BindTarget();
        }
    }

    #endregion

    #region Implementation

    /// <summary>
    /// Creates the render target, freeing any previous one.
    /// </summary>
    public void CreateTarget()
    {
        lock (_sync)
        {
            // If already created, free
            target?.SafeDispose();

            // With a zero size the old target is freed and no new one is made.
            if (PixelWidth > 0 && PixelHeight > 0)
            {
                target = SCRTWPFInterop.CreateRenderTarget(null, PixelWidth, PixelHeight);
            }
        }
    }

    /// <summary>
    /// Binds the render target, if there is one
    /// </summary>
    public void BindTarget()
    {
        if (target != null)
        {
            SCRTWPFInterop.BindTarget(target);
        }
    }

    /// <summary>
    /// Frees the render target
    /// </summary>
    public void ReleaseTarget()
    {
        lock (_sync)
        {
            // Safe with no target present, since SafeDispose is called without a null check on the
            // target.
            target.SafeDispose();
            target = null;
        }
    }

    /// <summary>
    /// Copies the rendered frame to the target image
    /// </summary>
    public void ExecuteRender()
    {
        lock (_sync)
        {
            try
            {
                // Runs under the lock so the target cannot be freed or replaced mid-copy.
                CopyPixelsToBitmap();
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Failed to copy the rendered frame", ex);
            }
        }
    }

    /// <summary>
    /// Frees the render target and marks this instance as disposed
    /// </summary>
    public void Dispose()
    {
        lock (_sync)
        {
            if (_isDisposed)
                return;

            target.SafeDispose();
            target = null;

            // Finalisation is no longer needed once the native target has been released.
            GC.SuppressFinalize(this);

            // Set last, so a repeated call returns early and CreateRenderContext refuses
            // afterwards.
            _isDisposed = true;
        }
    }

    #endregion
}
