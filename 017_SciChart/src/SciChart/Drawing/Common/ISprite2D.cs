/*
 * Disposable sprite handle that reports its Width and Height as floats.
 */
using System;

namespace SciChart.Drawing.Common
{
    public interface ISprite2D : IDisposable
    {
        float Width { get; }

        float Height { get; }
    }
}
