using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using SciChart.Drawing.Common;
using SciChart.Drawing.VisualXcceleratorRasterizer;
using SciChart.Core.Extensions;
using Brush = System.Windows.Media.Brush;

/// <summary>
/// Returns cached pens and brushes created by the parent <see cref="IRenderContext2D"/>, so that each
/// <see cref="System.Windows.Media.Color"/> or <see cref="System.Windows.Media.Brush"/> is converted only once
/// </summary>
internal class RenderObjectCache : IBrushPenFactory, IDisposable
{
    /// <summary>
    /// Cleared by Dispose, after which every Create/Get call returns null and caches nothing.
    /// </summary>
    private IRenderContext2D parentRenderContext;
    private readonly double dpiScaleFactor;
    private readonly bool isAntiAliased;
    private readonly float joinThickness;
    private double[] dashPatten;
    private readonly Dictionary<Color, IPen2D> colorToPenMap = new Dictionary<Color, IPen2D>();
    private readonly Dictionary<Color, IBrush2D> colorToBrushMap = new Dictionary<Color, IBrush2D>();
    /// <summary>
    /// Brush keys are compared with BrushEqualityComparer, so distinct Brush instances that it
    /// treats as equal share one cached entry.
    /// </summary>
    private readonly Dictionary<Brush, IBrush2D> brushToIBrush2DMap = new Dictionary<Brush, IBrush2D>(new BrushEqualityComparer());
    private readonly Dictionary<Brush, uint> brushesToColors = new Dictionary<Brush, uint>(new BrushEqualityComparer());

    public RenderObjectCache(IRenderContext2D parentRenderContext, bool isAntiAliased = true, float joinThickness = 1.0f, double dpiScaleFactor = 1.0f, double[] dashPatten = null)
    {
        // This render context is passed as a dependency to Brush Creation so that the underlying RenderContext2D can
        // optimize the transformed brushes by setting coordinate space after creation.

        this.parentRenderContext = parentRenderContext;

        this.isAntiAliased = isAntiAliased;
        this.joinThickness = joinThickness;
        this.dpiScaleFactor = dpiScaleFactor;
        this.dashPatten = dashPatten;
    }

    internal Dictionary<Color, IPen2D> PenCacheByColor
    {
        get { return colorToPenMap; }
    }

    internal Dictionary<Color, IBrush2D> BrushCacheByColor
    {
        get { return colorToBrushMap; }
    }

    internal Dictionary<Brush, IBrush2D> BrushCacheByBrush
    {
        get { return brushToIBrush2DMap; }
    }

    internal Dictionary<Brush, uint> ArgbCacheByBrush
    {
        get { return brushesToColors; }
    }

    /// <summary>
    /// Creates a pen object from the color provided. If a pen was already cached, will
    /// return the cached result instead
    /// </summary>
    /// <param name="color">The <see cref="System.Windows.Media.Color"/> to use to create the <see cref="IPen2D"/></param>
    /// <returns>An <see cref="IPen2D"/> which may be cached</returns>
    public IPen2D CreatePen(Color? color)
    {
        return color.HasValue ? GetPen(color.Value) : null;
    }

    /// <summary>
    /// Creates a pen object from the color provided. If a pen was already cached, will
    /// return the cached result instead
    /// </summary>
    /// <param name="color">The <see cref="System.Windows.Media.Color"/> to use to create the <see cref="IPen2D"/></param>
    /// <returns>An <see cref="IPen2D"/> which may be cached</returns>
    public IPen2D GetPen(Color color)
    {
        // A cached null is treated as a miss, so the pen is requested again from the parent
        // context.
        if (PenCacheByColor.TryGetValue(color, out var pen) && pen != null)
        {
            return pen;
        }

        float thickness = joinThickness;

        // Only IVxRenderContext targets get an adjusted stroke thickness; other contexts receive
        // joinThickness unchanged.
        if (parentRenderContext is IVxRenderContext)
        {
            thickness = StrokeHelper.GetStrokeThickness(isAntiAliased, false, joinThickness);
        }

        // Every pen from this cache shares the same anti-aliasing, DPI scale, dash pattern and
        // round caps, so only the colour varies between entries.
        pen = parentRenderContext?.CreatePen(color, isAntiAliased, thickness, dpiScaleFactor, dashPatten, PenLineCap.Round);
        // A null pen, for example after Dispose, is not cached, so a later call can still create
        // one.
        if (pen != null)
        {
            PenCacheByColor.Add(color, pen);
        }

        return pen;
    }

    /// <summary>
    /// Creates a brush object from the color provided. If a brush was already cached, will
    /// return the cached result instead
    /// </summary>
    /// <param name="color">The <see cref="System.Windows.Media.Color"/> to use to create the <see cref="IBrush2D"/></param>
    /// <returns>An <see cref="IBrush2D"/> which may be cached</returns>
    public IBrush2D CreateBrush(Color? color)
    {
        IBrush2D retVal = null;
        // A null colour skips the lookup and returns null; a cache hit returns the stored brush
        // without calling the parent context.
        if (color.HasValue && !BrushCacheByColor.TryGetValue(color.Value, out retVal))
        {
            retVal = parentRenderContext?.CreateBrush(color.Value, dpiScaleFactor);
            if (retVal != null)
            {
                BrushCacheByColor.Add(color.Value, retVal);
            }
        }

        return retVal;
    }

    /// <summary>
    /// Creates a <see cref="IBrush2D"/> World brush object from the brush provided. If a
    /// brush was already cached, will return the cached result instead
    /// </summary>
    /// <param name="brush">The <see cref="System.Windows.Media.Brush"/> to use to create the <see cref="IBrush2D"/></param>
    /// <returns>An <see cref="IBrush2D"/> which may be cached</returns>
    public IBrush2D CreateBrush(Brush brush)
    {
        if (brush == null)
        {
            return null;
        }

        if (!BrushCacheByBrush.TryGetValue(brush, out var retVal))
        {
            // Brushes are created in screen texture mapping, so gradients and images map to screen
            // coordinates rather than each shape's bounds.
            retVal = parentRenderContext?.CreateBrush(brush, dpiScaleFactor, TextureMappingMode.PerScreen);

            if (retVal != null)
            {
                BrushCacheByBrush.Add(brush, retVal);
            }
        }

        return retVal;
    }

    /// <summary>
    /// Converts an input <see cref="Brush"/> into an argb value for the GPU. The argb value is cacheable for the
    /// lifetime of this object
    /// </summary>
    /// <param name="brush">The brush to convert to argb</param> 
    /// <returns>An int argb value in the format 0xARGB</returns>
    public uint? GetArgb(Brush brush)
    {
        if (brush is null)
        {
            return null;
        }

        // The colour is extracted once per distinct brush and reused for the life of this cache.
        if (!ArgbCacheByBrush.TryGetValue(brush, out uint retVal))
        {
            retVal = brush.ExtractColor().ToArgb();
            ArgbCacheByBrush.Add(brush, retVal);
        }

        return retVal;
    }

    /// <summary>
    /// Cached pens and brushes are disposed here, so callers must not keep using objects obtained
    /// from this cache after Dispose.
    /// </summary>
    public void Dispose()
    {
        // Dropping the parent context makes later Create/Get calls return null instead of building
        // new objects.
        parentRenderContext = null;
        dashPatten = null;

        // dispose of Pens
        if (PenCacheByColor?.Any() == true)
        {
            PenCacheByColor.Values.ForEachDo(x => x.Dispose());
            PenCacheByColor.Clear();
        }

        // dispose of Brushes
        if (BrushCacheByBrush?.Any() == true)
        {
            BrushCacheByBrush.Values.ForEachDo(x => x.Dispose());
            BrushCacheByBrush.Clear();
        }

        if (BrushCacheByColor?.Any() == true)
        {
            BrushCacheByColor.Values.ForEachDo(x => x.Dispose());
            BrushCacheByColor.Clear();
        }

        // ARGB values hold nothing to dispose and only need the map cleared.
        ArgbCacheByBrush?.Clear();
    }
}
