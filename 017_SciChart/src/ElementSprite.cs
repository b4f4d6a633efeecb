using System;
using System.Windows;
using System.Windows.Media;

using SciChart.Core.Extensions;
using SciChart.Drawing.Common;

/// <summary>
/// ISprite wrapper around FrameworkElement, such as TextBlock or UIElement
/// </summary>
internal class ElementSprite : ISprite2D, IPathColor
{
    private readonly FrameworkElement _wrappedElement;

    private float _width;

    private float _height;

    /// <summary>
    /// Creates an instance of a <see cref="ElementSprite"/>
    /// </summary>
    public ElementSprite(FrameworkElement element)
    {
        _wrappedElement = element;

        // Measures and arranges the element first, since DesiredSize stays zero until a measure
        // pass has run, and the sprite size is read from it.
        _wrappedElement.MeasureArrange();

        Width = (float)_wrappedElement.DesiredSize.Width;
        Height = (float)_wrappedElement.DesiredSize.Height;
    }

    /// <inheritdoc />
    public void Dispose()
    {
    }

    /// <inheritdoc />
    public float Width
    {
        get { return _width; }
        private set { _width = value; }
    }

    /// <inheritdoc />
    public float Height
    {
        get { return _height; }
        private set { _height = value; }
    }

    /// <summary>
    /// Gets the wrapped <see cref="FrameworkElement"/>
    /// </summary>
    public FrameworkElement Element
    {
        get { return _wrappedElement; }
    }

    /// <inheritdoc />
    public bool Equals(IPathColor other)
    {
        // Equality is by reference, so two sprites wrapping the same element are still different.
        return ReferenceEquals(other, this);
    }

    /// <inheritdoc />
    public Color Color
    {
        // An element sprite has no single colour; callers must check IsTransparent before reading
        // Color or ColorCode.
        get { throw new NotSupportedException(); }
    }

    /// <inheritdoc />
    public int ColorCode
    {
        get { throw new NotSupportedException(); }
    }

    /// <inheritdoc />
    public bool IsTransparent
    {
        // Always reported as transparent, so no solid fill colour is taken from this sprite.
        get { return true; }
    }
}
