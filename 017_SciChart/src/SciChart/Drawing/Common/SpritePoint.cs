namespace SciChart.Drawing.Common
{
    /// <summary>
    /// The centre of one sprite drawn by DrawSprites.
    /// </summary>
    public struct SpritePoint
    {
        public SpritePoint(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; private set; }

        public float Y { get; private set; }
    }
}
