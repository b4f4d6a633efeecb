/*
 * Disposable, equatable color handle that exposes a Color, an integer ColorCode and transparency.
 */
using System;
using System.Windows.Media;

namespace SciChart.Drawing.Common
{
    public interface IPathColor : IDisposable, IEquatable<IPathColor>
    {
        Color Color { get; }

        int ColorCode { get; }

        bool IsTransparent { get; }
    }
}
