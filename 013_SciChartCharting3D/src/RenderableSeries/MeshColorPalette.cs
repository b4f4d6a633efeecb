using System;
using System.Windows;

namespace SciChart.Charting3D.RenderableSeries
{
    /// <summary>
    /// The base of the palettes that shade a mesh: it makes the colour map texture of a size, and
    /// tells through <see cref="ColorPaletteChanged"/> when its colours change.
    /// </summary>
    public abstract class MeshColorPalette : FrameworkElement
    {
        public event EventHandler ColorPaletteChanged;

        public abstract Texture2D GetTexture(Size size);

        protected void OnColorPaletteChanged()
        {
            ColorPaletteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
