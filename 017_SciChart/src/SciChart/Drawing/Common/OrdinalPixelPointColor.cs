namespace SciChart.Drawing.Common
{
    /// <summary>
    /// A pixel position with the texture format its colour is stored in.
    /// </summary>
    internal class OrdinalPixelPointColor
    {
        public OrdinalPixelPointColor(int x, int y, TextureFormats format)
        {
            X = x;
            Y = y;
            Format = format;
        }

        public int X { get; private set; }

        public int Y { get; private set; }

        public TextureFormats Format { get; private set; }
    }
}
