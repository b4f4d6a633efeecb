/*
 * Collects distinct 32-bit colors into a growable buffer and hands back a 1-based index for each
 * one. GetPalette turns the buffer into a native BRATETORPalette. The expected order is Reset,
 * then InsertValue for each color, then GetPalette. The buffer, its count and a change flag are
 * shared by these calls, and they decide whether the native palette has to be rebuilt.
 */
using System;
using SciChart.Charting2D.Interop;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Data.Model;
using SciChart.Drawing.VisualXcceleratorRasterizer;

internal class VxPalette : DisposableBase, IPenStateSource
{
    private BRATETORPalette _bratetorPalette;

    /// <summary>
    /// This is both the starting capacity of the buffer and the amount it grows by each time it
    /// fills.
    /// </summary>
    private const int InitialPaletteCapacity = 100;
    private readonly PenOptions _options;
    private Values<uint> _vxPaletteSourceBuffer;
    /// <summary>
    /// Set whenever a slot is overwritten. It forces GetPalette to reinitialize even when the count
    /// still fits, and only Reset clears it.
    /// </summary>
    private bool _isPaletteChanged;

    PenOptions IPenStateSource.Options => _options;

    public DirectXMode DirectXMode { get; }

    internal VxPalette(PenOptions options)
    {
        _options = options;
        DirectXMode = _options.UseDirectX ? DirectXMode.DirectX9c : DirectXMode.DirectX11;

        RenderEngine.Instance.TrackDisposable(this);

        _vxPaletteSourceBuffer = new Values<uint>(InitialPaletteCapacity);
    }

    internal void Reset()
    {
        // Only the count and the flag are reset. The old entries stay in the array, so inserting
        // the same non-zero colors in the same order again leaves the palette unchanged.
        _vxPaletteSourceBuffer.Count = 0;
        _isPaletteChanged = false;
    }

    internal int InsertValue(uint color)
    {
        // A linear search over the used part only, so a color that is already present returns its
        // existing index.
        var index = Array.IndexOf(_vxPaletteSourceBuffer.Items, color, 0, _vxPaletteSourceBuffer.Count);

        if (index == -1)
        {
            index = _vxPaletteSourceBuffer.Count;

            // If the buffer is full, we have to resize it first.
            if (index >= _vxPaletteSourceBuffer.Capacity)
            {
                // The buffer grows by 100 and is capped at VxTexture2D.MaxTextureSize (16383).
                // Adding in long avoids overflow, so a capacity of 16300 becomes 16383. At the
                // cap, the next new color throws below.
                var newCapacity =
                    (long) _vxPaletteSourceBuffer.Capacity + InitialPaletteCapacity > VxTexture2D.MaxTextureSize
                        ? VxTexture2D.MaxTextureSize
                        : _vxPaletteSourceBuffer.Capacity + InitialPaletteCapacity;
                _vxPaletteSourceBuffer.Capacity = newCapacity;
            }

            if (index >= _vxPaletteSourceBuffer.Capacity)
            {
                throw new IndexOutOfRangeException($"Cannot add new palette color for index: {index}");
            }

            // add new color and increase pointer
            if (_vxPaletteSourceBuffer[index] != color || color == 0)
            {
                _vxPaletteSourceBuffer[index] = color;
                _isPaletteChanged = true;
            }

            _vxPaletteSourceBuffer.Count++;
        }

        // Indices are 1-based: the first distinct color returns 1 and the third returns 3.
        return index + 1;
    }

    internal BRATETORPalette GetPalette()
    {
        if (_bratetorPalette == null)
        {
            // _bratetorPalette must be disposed of in Dispose(bool) method
            _bratetorPalette = new BRATETORPalette(
                _vxPaletteSourceBuffer.Items, (uint) _vxPaletteSourceBuffer.Count,
                _format: eSELLAVEXTextureFormat.SELLAVEX_TEXTUREFORMAT_A8R8G8B8);
        }
        else
        {
            // If the capacity of the VS texture < size of the buffer
            // recreate the texture
            if (_vxPaletteSourceBuffer.Count > _bratetorPalette.GetPaletteSize().x - 1 || _isPaletteChanged)
            {
                _bratetorPalette.Init(_vxPaletteSourceBuffer.Items, (uint) _vxPaletteSourceBuffer.Count,
                    eSELLAVEXTextureFormat.SELLAVEX_TEXTUREFORMAT_A8R8G8B8);
            }
        }

        return _bratetorPalette;
    }

    protected override void Dispose(bool disposing)
    {
        // The buffer is set to null here, so the instance cannot be used after Dispose.
        _bratetorPalette.SafeDispose();
        _bratetorPalette = null;

        _vxPaletteSourceBuffer?.Clear(false);
        _vxPaletteSourceBuffer = null;
    }
}
