using SharpDX;
using SharpDX.Direct3D9;
using Sprite = SharpDX.Direct3D9.Sprite;

namespace SciChart.Drawing.DirectX.Context.D3D10
{
    /// <summary>
    /// Wraps a Direct3D 9 font that is created on the shared renderer's DX9 device.
    /// </summary>
    internal class Font3D : IFont3D
    {
        private SharpDX.Direct3D9.Font _font;
        private string _fontName;
        private int _iSize;

        /// <summary>
        /// Gets Font3D font size
        /// </summary>
        public int Size
        {
            get { return _iSize; }
        }

        /// <summary>
        /// Initializes new instance of the Font3D class
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="iSize"></param>
        public Font3D(string strName, int iSize)
        {          
            _iSize = iSize;
            _fontName = strName;
            Load();
        }
        
        /// <summary>
        /// Loads font
        /// </summary>
        public void Load()
        {
            // Releases any previous font first, so calling Load again recreates the font without
            // leaking the old one.
            Dispose();

            try
            {
                // Needs the renderer started. If the device or the font can't be created, the
                // exception is swallowed and _font stays null.
                var device = Direct3D10Renderer.Instance._dx9Device;
                var font = new System.Drawing.Font(_fontName, (float)_iSize);
                _font = new SharpDX.Direct3D9.Font(device, font); 
            }
            catch (System.Exception)
            { }
        }

        /// <summary>
        /// Returns true if we're disposed, otherwise false
        /// </summary>
        public bool Disposed
        {
            // A font that never loaded has _font null and reports false here, so a false result
            // does not mean the font is usable.
            get { return _font != null && _font.IsDisposed; }
        }

        public void Dispose()
        {
            if(_font != null) {
                _font.Dispose();
                _font = null;
            }
        }

        /// <summary>
        /// Renders text at specified screen coordinates with the color specified
        /// </summary>
        public void RenderText(int iScreenX, int iScreenY, string text, Color color)
        {
            RenderText(iScreenX, iScreenY, text, color, FontDrawFlags.None);
        }

        /// <summary>
        /// Renders text at specified screen coordinates with the color specified
        /// </summary>
        public void RenderText(int iScreenX, int iScreenY, string text, Color color, FontDrawFlags flags)
        {
            // The text is centred on the given point. For example, text 40 by 12 pixels drawn at
            // (100, 50) starts at (80, 44).
            var rect = _font.MeasureText(null, text, flags);
            ColorBGRA _color = new ColorBGRA(color.R, color.G, color.B, color.A);
            _font.DrawText(null, text, iScreenX - rect.Width / 2, iScreenY - rect.Height / 2, _color);
        }

        /// <summary>
        /// Renders with a viewport transformation already set
        /// </summary>
        public void RenderText(Sprite sprite, string text, Color color)
        {
            // Measures with Bottom and then draws inside the measured rectangle, so the sprite's
            // transform decides where the text ends up.
            Rectangle rect = _font.MeasureText(sprite, text, FontDrawFlags.Bottom);
            ColorBGRA _color = new ColorBGRA(color.R, color.G, color.B, color.A);
            _font.DrawText(sprite, text, rect, FontDrawFlags.Bottom, _color);
        }
    }
}
