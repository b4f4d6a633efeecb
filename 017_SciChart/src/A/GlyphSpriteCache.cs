/*
 * Keeps one static, lazily created store of glyph sprites, nested by font, then size, then
 * character. GetGlyphs returns the live innermost dictionary and adds empty levels on the first
 * request. Callers such as OutlineFont.GetGlyphSprite read and fill that dictionary in place.
 */
using System.Collections.Generic;
using System.Windows;
using SciChart.Core.Extensions;
using SciChart.Drawing.Extensions;

namespace A {
    internal class GlyphSpriteCache {
        // Fields
        private static GlyphSpriteCache _instance;

        private Dictionary<HOC, Dictionary<double, Dictionary<char, SMC>>> _cache = new Dictionary<HOC, Dictionary<double, Dictionary<char, SMC>>>();

        // Constructors
        private GlyphSpriteCache() {
        }

        public static Dictionary<char, SMC> GetGlyphs(HOC font, double size) {
            Dictionary<double, Dictionary<char, SMC>> sizes;
            if (!Instance()._cache.TryGetValue(font, out sizes)) {
                sizes = new Dictionary<double, Dictionary<char, SMC>>();
                Instance()._cache[font] = sizes;
            }

            Dictionary<char, SMC> glyphs;
            // Sizes match as exact doubles, so 16 and 16.0000001 get separate dictionaries that
            // are filled independently.
            if (!sizes.TryGetValue(size, out glyphs)) {
                glyphs = new Dictionary<char, SMC>();
                sizes[size] = glyphs;
            }

            return glyphs;
        }

        // Methods
        private static GlyphSpriteCache Instance() {
            if (_instance == null) {
                _instance = new GlyphSpriteCache();
            }
            return _instance;
        }
    }
}
