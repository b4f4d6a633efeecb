/*
 * Turns a WPF Brush into a Direct3D texture. CreateTexture draws the brush, optionally rotated,
 * onto a Rectangle through a RenderTargetBitmap at the requested size, then stores the texture in
 * the parent renderer's shared cache. The resulting ShaderResourceView is reused while the size
 * stays the same, or at any size in WorldSpace mapping. When a render context exists, releasing a
 * view is deferred until after the current draw. Color members throw, and equality is by
 * reference.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Drawing.Common;
using SharpDX.Direct3D11;
using Rectangle = System.Windows.Shapes.Rectangle;

[Obsolete(
    "The SciChart.DirectX package based on SharpDX is now obsolete since SharpDX itself has been made obsolete.\n" +
    "This has been replaced with our new in-house DirectX rendering engine.\n" +
    "To enable this, remove all instances of DirectX/Direct3D11RenderSurface from your code and set the attached property VisualXcceleratorEngine.IsEnabled=True on your SciChartSurface.")]
internal class TextureBrush : IBrush2D
{
    private readonly IRenderContext2D _renderContext;
    private readonly Brush _brush;
    private readonly D3DSurfaceRenderer _parent;
    private ShaderResourceView _shaderResourceView;
    /// <summary>
    /// Set by the dispose action, which may run later after a draw, and read by CreateTexture to
    /// refuse further use.
    /// </summary>
    private volatile bool _isDisposed;
    private Size _size = Size.Empty;

    public TextureBrush(IRenderContext2D renderContext, Brush brush, D3DSurfaceRenderer parent, TextureMappingMode mappingMode)
    {
        TextureMapping = mappingMode;

        // Detects only zero brush opacity or a fully transparent solid color. A gradient whose
        // stops are all transparent is not treated as transparent.
        IsTransparent = Math.Abs(brush.Opacity) < double.Epsilon
                        || brush is SolidColorBrush solidColorBrush && solidColorBrush.Color.A == 0;

        _brush = brush;
        _renderContext = renderContext;
        _parent = parent;
    }

    public Color Color => throw new NotSupportedException();

    public int ColorCode => throw new NotSupportedException();

    public bool AlphaBlend => throw new NotSupportedException();

    public TextureMappingMode TextureMapping { get; private set; }

    public bool IsTransparent { get; private set; }

    public void Dispose()
    {
        Action disposeAction = () =>
                                   {
                                       if (_shaderResourceView != null)
                                       {
                                           _shaderResourceView.Dispose();
                                       }

                                       _isDisposed = true;
                                   };

        DisposeAfterDraw(disposeAction);
    }

    private void DisposeAfterDraw(Action disposeAction)
    {
        // Without a render context there is no draw to wait for, so the action runs at once.
        if (_renderContext == null)
        {
            disposeAction();
        }
        else
        {
            _renderContext.DisposeResourceAfterDraw(new DisposableAction(disposeAction));
        }
    }

    public ShaderResourceView CreateTexture(Size size, int strokeThickness, double angle = 0)
    {
        // The parent's Device and Buffers are used below, so they must be ready.
        if (!_parent.IsInitialized)
        {
            throw new InvalidOperationException();
        }

        if (_isDisposed)
        {
            throw new InvalidOperationException(StringResources.GetString(33285));
        }

        // In WorldSpace mapping the existing view is returned whatever size is requested.
        if (_shaderResourceView != null && (_size == size || TextureMapping == TextureMappingMode.WorldSpace))
        {
            return _shaderResourceView;
        }

        // Rotation is applied to a clone, so the stored brush and the cache key built from it stay
        // unrotated.
        Brush brush = _brush.Clone();

        var texture = _parent.Buffers.GetCachedTexture(
            size, _brush, angle, strokeThickness);
        if (texture == null)
        {
            if (Math.Abs(angle) > double.Epsilon)
            {
                brush.RotateAbout(angle, size.Width / 2, size.Height / 2);
            }

            var rectangle = new Rectangle { Width = size.Width, Height = size.Height };
            // The rectangle must be measured and arranged before it can render. Without that,
            // RenderTargetBitmap would draw nothing.
            rectangle.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

            // At 96 DPI the pixel size equals the requested size truncated, so 100.7 becomes 100
            // pixels.
            var renderTargetBitmap = new RenderTargetBitmap(
                (int)size.Width,
                (int)size.Height,
                96,
                96,
                PixelFormats.Pbgra32);

            rectangle.Arrange(new Rect(new Point(0, 0), rectangle.DesiredSize));
            rectangle.Fill = brush;
            renderTargetBitmap.Render(rectangle);

            texture = DirectXRenderContext.CreateTextureFromBitmap(renderTargetBitmap);
            // The size passed in is in bytes, at four bytes per Pbgra32 pixel. For example, 100 by
            // 50 pixels gives 20000.
            _parent.Buffers.CacheTexture(
                size, _brush, angle, texture, renderTargetBitmap.PixelHeight * renderTargetBitmap.PixelWidth * 4, strokeThickness);
        }

        if (_shaderResourceView != null)
        {
            // The old view may still be bound for the draw in progress, so its release waits until
            // that draw ends.
            DisposeAfterDraw(_shaderResourceView.Dispose);
        }

        // A new view is created over the texture even when it came from the cache, and this brush
        // owns that view.
        _shaderResourceView = new ShaderResourceView(_parent.Device, texture);
        _size = size;

        return _shaderResourceView;
    }

    public bool Equals(IPathColor other)
    {
        return ReferenceEquals(this, other);
    }
}
