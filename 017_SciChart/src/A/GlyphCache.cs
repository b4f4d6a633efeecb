/*
 * Keeps one process-wide, lazily created cache of rendered character images, nested by typeface,
 * then pixel em size, then character. GetCache returns the innermost dictionary and creates and
 * stores any empty level on first request. Callers fill it in place, so later calls for the same
 * typeface and size see those entries.
 */
using System.Collections.Generic;

namespace A
{
    internal class GlyphCache
    {
        private Dictionary<VNC, Dictionary<double, Dictionary<char, GMC>>> cache = new Dictionary<VNC, Dictionary<double, Dictionary<char, GMC>>>();
        private static GlyphCache instance;

        private GlyphCache()
        { }

        public static Dictionary<char, GMC> GetCache(VNC typeFace, double emSizeInPixels)
        {
            GlyphCache glyphCache = Instance();
            glyphCache.cache.TryGetValue(typeFace, out Dictionary<double, Dictionary<char, GMC>> sizes);
            if (sizes == null)
            {
                sizes = new Dictionary<double, Dictionary<char, GMC>>();
                glyphCache.cache[typeFace] = sizes;
            }
            // Sizes are matched by exact double equality, so 16.0 and 16.000001 get separate
            // character dictionaries.
            sizes.TryGetValue(emSizeInPixels, out Dictionary<char, GMC> characters);
            if (characters == null)
            {
                characters = new Dictionary<char, GMC>();
                sizes[emSizeInPixels] = characters;
            }
            return characters;
        }

        private static GlyphCache Instance()
        {
            if (instance == null)
            {
                instance = new GlyphCache();
            }
            return instance;
        }
    }
}
