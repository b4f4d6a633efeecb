/*
 * Pairs a VNC typeface with one point size and converts its metrics, advances and glyph outlines
 * into pixels through a single scale factor fixed in the constructor. GetGlyphForCharacter builds
 * glyphs as fresh vertex-source chains. GetImageForCharacter rasterises one of them into a GMC
 * image and stores it in the shared GlyphCache, keyed by typeface, pixel size and character.
 */
using System;
using System.Collections.Generic;

namespace A
{
    internal class StyledTypeFace
    {
        private VNC typeFace;

        private const int PointsPerInch = 72;

        private const int PixelsPerInch = 96;

        private double emSizeInPixels;

        /// <summary>
        /// Set once in the constructor to emSizeInPixels divided by typeFace.TB; every value ending
        /// in InPixels, and every advance, multiplies a raw typeface value by it.
        /// </summary>
        private double scaleToPixels;

        private bool doUnderline;

        /// <summary>
        /// When true, GetGlyphForCharacter wraps each glyph in a UKC as its last step.
        /// </summary>
        private bool flattenCurves = true;

        public bool DoUnderline
        {
            get { return doUnderline; }
            set { doUnderline = value; }
        }

        public bool FlattenCurves
        {
            get { return flattenCurves; }
            set { flattenCurves = value; }
        }

        public double EmSizeInPixels
        {
            get { return emSizeInPixels; }
        }

        public double EmSizeInPoints
        {
            get
            {
                // Reverses the constructor's conversion, so this returns the point size that was
                // passed in.
                return emSizeInPixels / PixelsPerInch * PointsPerInch;
            }
        }

        public double AscentInPixels
        {
            get { return typeFace.MB * scaleToPixels; }
        }

        public double DescentInPixels
        {
            get { return typeFace.NB * scaleToPixels; }
        }

        public double XHeightInPixels
        {
            get { return typeFace.OB * scaleToPixels; }
        }

        public double CapHeightInPixels
        {
            get { return typeFace.PB * scaleToPixels; }
        }

        public WCC BoundingBoxInPixels
        {
            get
            {
                return WCC.OB(new WCC(typeFace.QB), scaleToPixels);
            }
        }

        public double UnderlineThicknessInPixels
        {
            get { return typeFace.RB * scaleToPixels; }
        }

        public double UnderlinePositionInPixels
        {
            get { return typeFace.SB * scaleToPixels; }
        }

        public StyledTypeFace(VNC typeFace, double emSizeInPoints)
        {
            this.typeFace = typeFace;
            // Points become pixels at 96 per inch: 12 pt gives 12 / 72 * 96 = 16 pixels.
            emSizeInPixels = emSizeInPoints / PointsPerInch * PixelsPerInch;
            scaleToPixels = emSizeInPixels / (double)typeFace.TB;
        }

        public GMC GetImageForCharacter(char character, double xFraction, double yFraction)
        {
            // Fractions outside 0 to 1 throw before the cache is consulted. The cache key holds no
            // fractions, so a character already cached is returned as first drawn, whatever
            // fractions this call passes.
            if (xFraction > 1 || xFraction < 0 || (yFraction > 1 || yFraction < 0))
            {
                throw new ArgumentException("The x and y fractions must both be between 0 and 1.");
            }
            Dictionary<char, GMC> characterCache = GlyphCache.GetCache(typeFace, emSizeInPixels);
            characterCache.TryGetValue(character, out GMC cachedImage);
            if (GMC.MF(cachedImage, null))
            {
                return cachedImage;
            }
            // A character with no outline from the typeface yields null and nothing is cached, so
            // it is looked up again on the next call.
            IVertexSource glyph = GetGlyphForCharacter(character);
            if (glyph == null)
            {
                return null;
            }
            // The box is seeded with the first point, and each later point up to XCC.D goes to
            // bounds.LB. The image size then comes from bounds.CB and bounds.DB, truncated to int.
            glyph.Rewind(0);
            YCC.XCC command = glyph.NextVertex(out double x, out double y);
            WCC bounds = new WCC(x, y, x, y);
            while (command != YCC.XCC.D)
            {
                bounds.LB(x, y);
                command = glyph.NextVertex(out x, out y);
            }
            GMC image = new GMC((int)bounds.CB, (int)bounds.DB, 32, new WMC());
            image.DD().GB(glyph, xFraction, yFraction, RDC.BB);
            characterCache[character] = image;
            return image;
        }

        public IVertexSource GetGlyphForCharacter(char character)
        {
            // A new transform and wrapper chain is built on each call, so the returned source is
            // unread and the caller must Rewind it, as GetImageForCharacter and TypeFacePrinter
            // do.
            IVertexSource sourceGlyph = typeFace.AC(character);
            if (sourceGlyph != null)
            {
                LLC transform = LLC.GB();
                transform = LLC.RB(transform, LLC.IB(scaleToPixels));
                IVertexSource glyph = new QKC(sourceGlyph, transform);
                if (flattenCurves)
                {
                    glyph = new UKC(glyph);
                }
                return glyph;
            }
            return null;
        }

        public double GetAdvanceForCharacter(char character, char nextCharacter)
        {
            // The raw BC value for the pair is scaled like the other metrics; the one-argument
            // overload below does the same for a character alone.
            return (double)typeFace.BC(character, nextCharacter) * scaleToPixels;
        }

        public double GetAdvanceForCharacter(char character)
        {
            return (double)typeFace.BC(character) * scaleToPixels;
        }
    }
}
