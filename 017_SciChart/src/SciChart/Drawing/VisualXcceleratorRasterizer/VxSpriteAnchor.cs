namespace SciChart.Drawing.VisualXcceleratorRasterizer
{
    /// <summary>
    /// Sprite pivot setup class. Allows specifying anchor locations, to move origin pivot on sprite object from to defined point.<br/>
    /// Point is defined where (0, 0) represents top left corner of the sprite.
    /// </summary>
    public class VxSpriteAnchor
    {
        private readonly float _anchorX;
        private readonly float _anchorY;
        
        /// <summary>
        /// Creates new <see cref="VxSpriteAnchor"/> instance.
        /// </summary>
        /// <param name="xAnchor">X coordinate of anchoring.</param>
        /// <param name="yAnchor">Y coordinate of anchoring.</param>
        public VxSpriteAnchor(float xAnchor, float yAnchor)
        {
            _anchorX = xAnchor;
            _anchorY = yAnchor;
        }

        /// <summary>
        /// Gets anchor x position.
        /// </summary>
        public float AnchorX => _anchorX;

        /// <summary>
        /// Gets anchor y position.
        /// </summary>
        public float AnchorY => _anchorY;
    }
}
