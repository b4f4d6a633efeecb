using System;
using System.Collections.Generic;
using SciChart.Charting2D.Interop;

/// <summary>
/// Collects the colours the palette providers give the points of a native batch: each colour
/// gets an index into the engine's palette, which the batch is drawn with.
/// </summary>
internal sealed class NativePaletteBuilder : IDisposable
{
    private readonly BRATETORPalette _palette;
    private readonly List<uint> _colors = new List<uint>();

    public NativePaletteBuilder(BRATETORPalette palette)
    {
        _palette = palette;
    }

    /// <summary>
    /// Starts a new set of colours; index 0 stays the series' own colour.
    /// </summary>
    public void Clear()
    {
        _colors.Clear();
    }

    /// <summary>
    /// The palette index of a colour, which is added when it is new.
    /// </summary>
    public float AddColor(uint argb)
    {
        var index = _colors.IndexOf(argb);
        if (index < 0)
        {
            _colors.Add(argb);
            index = _colors.Count - 1;
        }
        return index + 1;
    }

    /// <summary>
    /// The engine's palette holding the colours added.
    /// </summary>
    public BRATETORPalette GetPalette()
    {
        _palette.Init(_colors.ToArray(), (uint)_colors.Count, default(eSELLAVEXTextureFormat));
        return _palette;
    }

    public void Dispose()
    {
        _palette.Dispose();
    }
}
