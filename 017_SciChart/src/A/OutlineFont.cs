/*
 * Presents a font at one point size. It converts that size to pixels at 96 pixels per inch,
 * divides by the font's TB value to get one scale factor, and multiplies every metric, advance
 * width and glyph outline by that factor. GetGlyphSprite turns an outline into a sprite and stores
 * it in the shared GlyphSpriteCache under this font and pixel size. Later requests, including ones
 * from other OutlineFont objects with the same font and size, reuse that sprite.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace A {

    internal class OutlineFont {
        // Fields
        private bool _doUnderline;
        private bool _flatten = true;
        private HOC _font;
        private const int PointsPerInch = 0x48;
        private const int PixelsPerInch = 0x60;
        private double _pixelSize;
        private double _scale;

        // Constructors
        public OutlineFont(HOC font, double pointSize) {
            _font = font;
            // Points are 1/72 inch and pixels 1/96 inch, so 12 points gives 16 pixels; PointSize
            // reverses the same formula.
            _pixelSize = pointSize / 72d * 96d;
            _scale = _pixelSize / font.TB;
        }

        // Methods

        public bool DoUnderline {
            get {
                return _doUnderline;
            }
            set {
                _doUnderline = value;
            }
        }

        public bool Flatten {
            get {
                return _flatten;
            }
            set {
                _flatten = value;
            }
        }



        public double PixelSize {
            get {
                return _pixelSize;
            }
        }

        public double PointSize {
            get {
                return ((_pixelSize / 96d) * 72d);
            }
        }



        public double Ascent {
            get {
                return (_font.MB * _scale);
            }
        }

        public double Descent {
            get {
                return (_font.NB * _scale);
            }
        }

        public double LineGap {
            get {
                return (_font.OB * _scale);
            }
        }

        public double XHeight {
            get {
                return (_font.PB * _scale);
            }
        }

        public IDC Bounds {
            get {
                return IDC.OB(new IDC(_font.QB), _scale);
            }
        }

        public double UnderlinePosition {
            get {
                return (_font.RB * _scale);
            }
        }

        public double UnderlineThickness {
            get {
                return (_font.SB * _scale);
            }
        }

        public SMC GetGlyphSprite(char character, double xFraction, double yFraction) {
            // The range is closed, so fractions of exactly 0 and 1 are accepted.
            if (xFraction > 1 || xFraction < 0 || yFraction > 1 || yFraction < 0) {
                throw new ArgumentException("The x and y fractions must both be between 0 and 1.");
            }

            System.Collections.Generic.Dictionary<char, SMC> dictionary = GlyphSpriteCache.GetGlyphs(_font, _pixelSize);
            SMC result;
            dictionary.TryGetValue(character, out result);
            // The cache key is font, pixel size and character only. The fractions given when a
            // sprite is first built stay with it, so later calls with other fractions, or after
            // Flatten changes, receive that same sprite.
            if (SMC.MF(result, null)) {
                return result;
            }
            ILC path = GetGlyphPath(character);
            // A character with no path returns null and is not cached, so every later request
            // looks it up again.
            if (path == null) {
                return null;
            }
            // After YE(0), ZE is called until it returns KDC.JDC.MB. Each point seen before that,
            // starting with the first, is passed to bounds through LB, while the point returned
            // with MB is not added.
            path.YE(0);
            double x;
            double y;
            KDC.JDC command = path.ZE(out x, out y);
            IDC bounds = new IDC(x, y, x, y);
            while (command != KDC.JDC.MB) {
                bounds.LB(x, y);
                command = path.ZE(out x, out y);
            }
            // CB and DB are truncated to int, so 12.9 becomes 12.
            SMC sprite = new SMC((int)bounds.CB, (int)bounds.DB, 32, new INC());
            sprite.DD().GB(path, xFraction, yFraction, DEC.BB);
            dictionary[character] = sprite;
            return sprite;
        }

        public ILC GetGlyphPath(char character) {
            ILC glyphPath = _font.AC(character);
            if (glyphPath != null) {
                XLC transform = XLC.GB();
                transform = XLC.RB(transform, XLC.IB(_scale));
                ILC result = new CLC(glyphPath, transform);
                if (_flatten) {
                    result = new GLC(result);
                }
                return result;
            }
            return null;
        }

        public double GetAdvanceWidth(char character, char nextCharacter) {
            return _font.BC(character, nextCharacter) * _scale;
        }

        public double GetAdvanceWidth(char character) {
            return _font.BC(character) * _scale;
        }
    }
}
