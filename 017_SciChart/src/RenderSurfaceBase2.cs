using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using SciChart.Drawing.Common;

/// <summary>
/// CreateRenderContext receives the image, its source, the pixel size, and a font sprite cache
/// keyed by FontCacheKey. The caller supplies that cache.
/// </summary>
internal interface RenderSurfaceBase2 : IDisposable
{
    bool IsOpen { get; }

    int PixelWidth { get; }

    int PixelHeight { get; }

    IRenderContext2D CreateRenderContext(Image image, ImageSource imageSource, int width, int height, Dictionary<FontCacheKey, ISprite2D> fontCache);

    void UpdateTarget();

    void BindTarget();

    void CreateTarget();

    void ReleaseTarget();

    void ExecuteRender();
}
