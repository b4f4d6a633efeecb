using System;
using System.Windows;
using SciChart.Drawing.Common;

namespace SciChart.Drawing.RenderContext2D
{
    /// <summary>
    /// Represents a partial interface implementation, just enough to draw sprites, 
    /// via the RenderContext.BeginSpriteBatch method. Simulates the IPathDrawingContext
    /// </summary>
    internal class SpriteBatchPath2D : IPathDrawingContext
    {
        /// <summary>
        /// Places one sprite for each MoveTo, and does no path building. End does nothing because
        /// each sprite is drawn immediately.
        /// </summary>
        private XamlSprite2D _sprite;
        private XamlRenderContext2D _renderContext2D;
        private double _width;
        private double _height;
        private Rect _srcRect;

        public SpriteBatchPath2D(XamlRenderContext2D renderContext2D, ISprite2D sprite, double centerX, double centerY, double? width, double? height)
        {
            _renderContext2D = renderContext2D;
            _sprite = (XamlSprite2D)sprite;
            // Without an explicit size, the sprite's measured size is used.
            _width = width ?? _sprite.Width;
            _height = height ?? _sprite.Height;
            Begin((XamlSprite2D)sprite, centerX, centerY);
        }

        public IPathDrawingContext Begin(IPathColor color, double x, double y)
        {
            // Begin also places the first sprite at the start point.
            _srcRect = new Rect(0, 0, _sprite.Width, _sprite.Height);
            MoveTo(x, y);
            return this;
        }

        public IPathDrawingContext MoveTo(double x, double y)
        {
            // The point passed in is used as the centre of the sprite.
            _renderContext2D.DrawSprite(_sprite, 
                new Rect(0, 0, _width, _height),
                new Point(x - _width * 0.5, y - _height * 0.5));
            return this;
        }

        void IDisposable.Dispose()
        {
            End();
        }

        public void End()
        {
        }
    }
}
