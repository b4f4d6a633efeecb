using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using SciChart.Drawing.Common;

/// <summary>
/// CreateContext receives the image, its source, the pixel size, and a font sprite cache keyed by
/// FontCacheKey. The caller supplies that cache.
/// </summary>
internal interface RenderSurfaceBase2 : IDisposable
{
    bool IsReady { get; }

    int Width { get; }

    int Height { get; }

    IRenderContext2D CreateContext(Image image, ImageSource imageSource, int width, int height, Dictionary<FontCacheKey, ISprite2D> fontCache);

    void Begin();

    void End();

    void Lock();

    void Unlock();

    void Commit();
}
