using System;
using System.Windows;

/// <summary>
/// One cell a pixel of the viewport, each marked by the first point that lands in it, so no more
/// than one marker is drawn a pixel. Points off the viewport have no cell.
/// </summary>
internal sealed class VisitGrid
{
    private bool[] _cells = new bool[0];
    private int _width;
    private int _height;

    /// <summary>
    /// Unmarks every cell, for a viewport of the given size.
    /// </summary>
    public void ResetGrid(Size viewportSize)
    {
        _width = (int)Math.Ceiling(viewportSize.Width);
        _height = (int)Math.Ceiling(viewportSize.Height);
        if (_cells.Length < _width * _height)
        {
            _cells = new bool[_width * _height];
        }
        else
        {
            Array.Clear(_cells, 0, _cells.Length);
        }
    }

    /// <summary>
    /// Marks the cell under (x, y). False when it was marked already or (x, y) is off the viewport.
    /// </summary>
    public bool TryMarkCell(float x, float y)
    {
        if (!(x >= 0 && x < _width && y >= 0 && y < _height))
        {
            return false;
        }

        int cell = (int)y * _width + (int)x;
        if (_cells[cell])
        {
            return false;
        }

        _cells[cell] = true;
        return true;
    }
}
