/*
 * A custom renderable series that draws a fixed batch of 1000 labels, the strings "0" to "999",
 * into a texture and paints that texture over the whole viewport on each draw. The labels and
 * their positions are made once in the constructor. The texture is kept across draws and is
 * recreated only when the viewport size changes or the render context cannot use it.
 */
using System.Linq;
using System.Windows;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.Experimental
{
    public class TextBatchSeries : CustomRenderableSeries
    {
        private static int DpiX = 96;
        private static int DpiY = 96;

        private ITexture2D _texture;
        private ITextDrawingStrategy _textDrawingStrategy;

        private string[] randomLabels;
        private Point[] randomPoints;

        public TextBatchSeries()
        {
            var random = new System.Random();

            var labelsCount = 1000;

            // Any ITextDrawingStrategy can be used here, including the bitmap strategies in this
            // namespace.
            _textDrawingStrategy = new WpfBitmapTextDrawingStrategy();

            this.randomLabels = Enumerable.Range(0, labelsCount).Select(i => i.ToString()).ToArray();

            // random.Next(500) gives 0 to 499, so in a viewport smaller than 500 pixels some
            // labels fall partly or wholly outside it.
            this.randomPoints = Enumerable.Range(0, labelsCount).Select(i => new Point(random.Next(500), random.Next(500))).ToArray();
        }

        protected override void InternalDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            var viewport = renderContext.ViewportSize;
            var width = (int) viewport.Width;
            var height = (int) viewport.Height;

            var recreateTexture = _texture == null || _texture.Width != width || _texture.Height != height || !renderContext.IsCompatibleType<ITexture2D>(_texture);
            _texture = recreateTexture ? renderContext.CreateTexture(width, height, TextureFormats.Bgra8) : _texture;

            _textDrawingStrategy.DrawText(randomLabels, randomPoints, _texture, viewport);
            renderContext.DrawTexture(_texture, new Rect(viewport));
        }
    }
}
