using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.PointMarkers
{
    /// <summary>
    /// A point marker drawn as a sprite: the marker is made once, in a stroke and fill, on the
    /// render context, and stamped centred at each point. The GPU engine takes the sprite to draw
    /// whole batches; a palette colours a white sprite and its white outline per point.
    /// </summary>
    public abstract class BitmapSpriteBase : BasePointMarker, ISpriteFactory
    {
        public static readonly DependencyProperty PointMarkerTemplateProperty = DependencyProperty.Register("PointMarkerTemplate", typeof(ControlTemplate), typeof(BitmapSpriteBase), new PropertyMetadata(null));

        public static readonly DependencyProperty AntiAliasingProperty = DependencyProperty.Register("AntiAliasing", typeof(bool), typeof(BitmapSpriteBase), new PropertyMetadata(true));

        private ISprite2D _sprite;
        private IRenderContext2D _context;
        private Color _spriteStroke;
        private Color _spriteFill;

        /// <summary>
        /// The look of the marker, for markers made from a template.
        /// </summary>
        public ControlTemplate PointMarkerTemplate
        {
            get { return (ControlTemplate)GetValue(PointMarkerTemplateProperty); }
            set { SetValue(PointMarkerTemplateProperty, value); }
        }

        /// <summary>
        /// Whether the pen the drawing strategies make for the sprite smooths its edges, as on the series.
        /// </summary>
        public bool AntiAliasing
        {
            get { return (bool)GetValue(AntiAliasingProperty); }
            set { SetValue(AntiAliasingProperty, value); }
        }

        public ISprite2D GetSprite()
        {
            return _sprite;
        }

        /// <summary>
        /// A white sprite of the marker's fill, on the context of the last sprite, for a palette to
        /// colour.
        /// </summary>
        public ISprite2D CreateSprite()
        {
            return CreateSprite(_context, Colors.Transparent, Colors.White);
        }

        /// <summary>
        /// A white sprite of the marker's stroke, on the context of the last sprite.
        /// </summary>
        public ISprite2D CreateOutlineSprite()
        {
            return CreateSprite(_context, Colors.White, Colors.Transparent);
        }

        public void Draw(IRenderContext2D context)
        {
            CreateColoredSprite(context, Stroke, Fill);
        }

        /// <summary>
        /// Makes the sprite in the given colours, in place of the one before.
        /// </summary>
        public ISprite2D CreateColoredSprite(IRenderContext2D context, Color stroke, Color fill)
        {
            Dispose();
            _context = context;
            _spriteStroke = stroke;
            _spriteFill = fill;
            _sprite = CreateSprite(context, stroke, fill);
            return _sprite;
        }

        /// <summary>
        /// Makes the sprite again when the colours or the kind of render context differ from those
        /// of the one made last.
        /// </summary>
        public override void BeginBatch(IRenderContext2D context, Color? strokeColor, Color? fillColor)
        {
            Color stroke = strokeColor ?? Stroke;
            Color fill = fillColor ?? Fill;
            if (_sprite == null || stroke != _spriteStroke || fill != _spriteFill || !context.IsCompatibleType(_sprite))
            {
                CreateColoredSprite(context, stroke, fill);
            }
        }

        public override void MoveTo(IRenderContext2D context, double x, double y, int index)
        {
            if (_sprite != null)
            {
                context.DrawSprite((float)x, (float)y, _sprite);
            }
        }

        public override void EndBatch(IRenderContext2D context)
        {
        }

        public void Dispose()
        {
            _sprite?.Dispose();
            _sprite = null;
        }

        /// <summary>
        /// Makes a sprite of the marker in the given colours on the context.
        /// </summary>
        protected abstract ISprite2D CreateSprite(IRenderContext2D context, Color strokeColor, Color fillColor);

        /// <summary>
        /// Draws the marker on the context with the given pen and brush.
        /// </summary>
        protected abstract void RenderToCache(IRenderContext2D context, IPen2D strokePen, IBrush2D fillBrush);

        protected sealed override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            OnPropertyChanged(this, e);
        }

        /// <summary>
        /// Called when a property of the marker changes.
        /// </summary>
        protected virtual void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
