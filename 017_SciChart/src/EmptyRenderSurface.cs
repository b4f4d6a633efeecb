/*
 * A render surface that takes part in the render cycle but produces no output: its target methods
 * do nothing and its render context is a fresh EmptyRenderContext. Its only state change is
 * IsOpen, which starts true and becomes false on Dispose. The pixel size fields are never assigned
 * in this class, so they read zero.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;

using SciChart.Drawing.Common;

/// <summary>
/// Render surface that draws nothing
/// </summary>
internal class EmptyRenderSurface : RenderSurfaceBase2, IDisposable
{
    private readonly int _pixelWidth;

    private readonly int _pixelHeight;

    public void Dispose()
    {
        IsOpen = false;
    }

    public bool IsOpen { get; private set; } = true;

    public int PixelWidth { get { return _pixelWidth; } }
    public int PixelHeight { get { return _pixelHeight; } }

    public IRenderContext2D CreateRenderContext(Image image, ImageSource imageSource, int width, int height,
        Dictionary<FontCacheKey, ISprite2D> cachedTextures)
    {
        // Width, height, image and cached textures are all ignored, so each call returns an
        // independent new context.
        return new EmptyRenderContext();
    }

    public void BindTarget()
    {
    }

    public void ReleaseTarget()
    {
    }

    public void UpdateTarget()
    {
    }

    public void CreateTarget()
    {
    }

    public void ExecuteRender()
    {
    }
}
