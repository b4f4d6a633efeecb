/*
 * Reads a font described as markup text into metrics and per-character outlines, and draws a
 * labelled sample of those metrics. Load scans the text with one shared position: a font element,
 * then a face element, then a missing-glyph element, then each glyph element in turn, so every
 * search starts where the previous one ended. Attribute values are cut out with GetBetween and
 * parsed as integers, and ParseGlyph turns each glyph's path-data string into calls on a
 * PathEditor. GetGlyphPath, GetAdvanceWidth and GetCharWidth answer lookups from the glyphs
 * dictionary that Load fills, and DrawSample builds FontMetrics on this instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// A new instance has an empty glyphs dictionary and zero metrics, so lookups return null or 0
/// until Load has run.
/// </summary>
internal class FontFile
{
    private string fontId;

    /// <summary>
    /// Fallback advance for glyphs whose own advance attribute is missing or not an integer; Load
    /// reads it before any ParseGlyph call, so the fallback is in place when needed.
    /// </summary>
    private int defaultAdvance;

    private string familyName;

    private int fontWeight;

    private string fontStyle;

    private int kerning;

    private FontFile.PanoseInfo panose;

    private int ascent;

    private int descent;

    private int lineGap;

    private int height;

    /// <summary>
    /// Filled from four single-space-separated integers in the order Left, Top, Right, Bottom; a
    /// part that fails to parse leaves that side at 0.
    /// </summary>
    private BoundingRect fontBox;

    private int capHeight;

    private int xHeight;

    private string unicodeRange;

    private FontFile.Glyph missingGlyph;

    /// <summary>
    /// Keyed by code point; only glyphs with a code point above 0 are added, and a second glyph
    /// with the same code point makes Dictionary.Add throw ArgumentException.
    /// </summary>
    private Dictionary<int, FontFile.Glyph> glyphs = new Dictionary<int, FontFile.Glyph>();

    private Dictionary<char, Dictionary<char, int>> kerningPairs = new Dictionary<char, Dictionary<char, int>>();

    /// <summary>
    /// Static, so one instance is shared by every FontFile; ReadNumber uses it to find the next
    /// number in path data.
    /// </summary>
    private static Regex numberRegex = new Regex(ResourceStore.GetString(276833));

    /// <summary>
    /// Metric values as read by Load; each stays 0 if its attribute is absent or not an integer.
    /// </summary>
    public int Ascent2
    {
        get { return ascent; }
    }

    public int Descent2
    {
        get { return descent; }
    }

    public int LineGap2
    {
        get { return lineGap; }
    }

    public int Height2
    {
        get { return height; }
    }

    public BoundingRect FontBox2
    {
        get { return fontBox; }
    }

    public int CapHeight2
    {
        get { return capHeight; }
    }

    public int XHeight2
    {
        get { return xHeight; }
    }

    public int Kerning2
    {
        get { return kerning; }
    }

    /// <summary>
    /// Searches from the start of text and discards the updated position.
    /// </summary>
    private static string GetBetween(string text, string startTag, string endTag)
    {
        int position = 0;
        return GetBetween(text, startTag, endTag, ref position);
    }

    /// <summary>
    /// Returns the text strictly between the first startTag at or after position and the next
    /// endTag after it, then moves position past that endTag so repeated calls walk forward.
    /// Example: text "a[b]c[d]" with tags "[" and "]" from 0 returns "b" and sets position to 4;
    /// the next call returns "d". Null means startTag was not found, and position is then left
    /// unchanged.
    /// </summary>
    private static string GetBetween(
        string text,
        string startTag,
        string endTag,
        ref int position
    )
    {
        int start = text.IndexOf(startTag, position);
        if (start < 0)
        {
            return null;
        }
        // If endTag does not occur, end is -1, length turns negative and Substring throws
        // ArgumentOutOfRangeException.
        int end = text.IndexOf(endTag, start + startTag.Length);
        int length = end - (start + startTag.Length);
        position = end + endTag.Length;
        return text.Substring(start + startTag.Length, length);
    }

    /// <summary>
    /// Finds the attribute by appending a fixed suffix to its name and reading up to a fixed
    /// closing string; returns null when the name does not occur.
    /// </summary>
    private static string GetAttribute(string element, string name)
    {
        return GetBetween(
            element,
            name + ResourceStore.GetString(264032),
            ResourceStore.GetString(264037)
        );
    }

    /// <summary>
    /// Gives false with value 0 when the attribute is missing, because int.TryParse fails on null,
    /// or when its text is not an integer under NumberStyles.Number in the current culture. When
    /// found, position moves past the value as in GetBetween.
    /// </summary>
    private static bool TryGetIntAttribute(
        string element,
        string name,
        out int value,
        ref int position
    )
    {
        return int.TryParse(
            GetBetween(
                element,
                name + ResourceStore.GetString(264039),
                ResourceStore.GetString(264040),
                ref position
            ),
            NumberStyles.Number,
            null,
            out value
        );
    }

    /// <summary>
    /// Starts from 0 on every call, so each attribute is found wherever it sits in element,
    /// whatever order the attributes are read in.
    /// </summary>
    private static bool TryGetIntAttribute(
        string element,
        string name,
        out int value
    )
    {
        int position = 0;
        return TryGetIntAttribute(element, name, out value, ref position);
    }

    /// <summary>
    /// Finds the first numberRegex match at or after position, moves position to the end of that
    /// match and parses it with the invariant culture, so the decimal separator does not depend on
    /// the machine. Characters between position and the match are skipped, which is how separators
    /// between numbers are passed over. A failed parse gives 0.
    /// </summary>
    private static double ReadNumber(
        string text,
        ref int position
    )
    {
        Match match = numberRegex.Match(text, position);
        string number = match.Value;
        position = match.Index + match.Length;
        double value;
        double.TryParse(
            number,
            NumberStyles.Number,
            CultureInfo.InvariantCulture,
            out value
        );
        return value;
    }

    /// <summary>
    /// Builds a Glyph from one element: advance, name, code point, then outline. The path loop
    /// reads one command character, consumes its numbers through ReadNumber and stores the end
    /// point in current, so lowercase commands are offsets from the previous end point. Example:
    /// with current at (10,20) and ReadNumber returning 5 and -3 after an 'l', point becomes
    /// (15,17) and AddLineTo(15,17) is called.
    /// </summary>
    private FontFile.Glyph ParseGlyph(string element)
    {
        // point and control carry over between loop iterations; each command overwrites only the
        // coordinates it uses.
        Vector2 point = default(Vector2),
            control = default(Vector2);
        FontFile.Glyph glyph = new FontFile.Glyph();
        if (!TryGetIntAttribute(element, ResourceStore.GetString(264042), out glyph.Advance))
        {
            glyph.Advance = defaultAdvance;
        }
        glyph.GlyphName = GetAttribute(element, ResourceStore.GetString(264054));
        string unicode = GetAttribute(element, ResourceStore.GetString(264003));
        if (unicode != null)
        {
            // A single character is its own code point, e.g. "A" gives 65.
            if (unicode.Length == 1)
            {
                glyph.CodePoint = unicode[0];
            }
            else
            {
                // Text with a non-empty part after a ';' is rejected with NotImplementedException,
                // so a glyph maps to one code point only.
                if (
                    unicode.Split(new char[] { ';' }).Length > 1
                    && unicode.Split(new char[] { ';' })[1].Length > 0
                )
                {
                    throw new NotImplementedException(ResourceStore.GetString(264011));
                }
                // Longer text is tried as a decimal integer first, e.g. "12" gives 12; otherwise
                // the part between two fixed markers is parsed as hexadecimal. If both fail,
                // CodePoint ends at 0 and Load does not store the glyph.
                if (!int.TryParse(unicode, NumberStyles.Number, null, out glyph.CodePoint))
                {
                    int.TryParse(
                        GetBetween(unicode, ResourceStore.GetString(276700), ResourceStore.GetString(276640)),
                        NumberStyles.HexNumber,
                        null,
                        out glyph.CodePoint
                    );
                }
            }
        }
        string pathData = GetAttribute(element, ResourceStore.GetString(276642));
        int position = 0;
        Vector2 current = new Vector2(0d, 0d);
        // A glyph without outline data keeps an empty Path but still carries its advance and code
        // point.
        if (pathData == null || pathData.Length == 0)
        {
            return glyph;
        }
        // The character at position must be a handled command letter or whitespace; anything else,
        // including a separator left after the last number of a command, reaches the default
        // branch and throws.
        while (position < pathData.Length)
        {
            char command = pathData[position];
            switch (command)
            {
                case 'M':
                    position++;
                    point.X = ReadNumber(pathData, ref position);
                    point.Y = ReadNumber(pathData, ref position);
                    glyph.Path.AddMoveTo(point.X, point.Y);
                    break;
                case 'V':
                case 'v':
                    position++;
                    // Only Y is read; X carries over from current so point holds a full end point
                    // for the next relative command.
                    point.X = current.X;
                    point.Y = ReadNumber(pathData, ref position);
                    if (command == 'v')
                    {
                        point.Y += current.Y;
                    }
                    glyph.Path.AddVerticalTo(point.Y);
                    break;
                case 'H':
                case 'h':
                    position++;
                    point.Y = current.Y;
                    point.X = ReadNumber(pathData, ref position);
                    if (command == 'h')
                    {
                        point.X += current.X;
                    }
                    glyph.Path.AddHorizontalTo(point.X);
                    break;
                case 'L':
                case 'l':
                    position++;
                    point.X = ReadNumber(pathData, ref position);
                    point.Y = ReadNumber(pathData, ref position);
                    if (command == 'l')
                    {
                        point += current;
                    }
                    glyph.Path.AddLineTo(point.X, point.Y);
                    break;
                // Reads a control point and then an end point; in the relative form both are
                // offset by the same current point, not by each other, before being passed to
                // AddCubicTo.
                case 'Q':
                case 'q':
                    position++;
                    control.X = ReadNumber(pathData, ref position);
                    control.Y = ReadNumber(pathData, ref position);
                    point.X = ReadNumber(pathData, ref position);
                    point.Y = ReadNumber(pathData, ref position);
                    if (command == 'q')
                    {
                        control += current;
                        point += current;
                    }
                    glyph.Path.AddCubicTo(
                        control.X,
                        control.Y,
                        point.X,
                        point.Y
                    );
                    break;
                // Only an end point is read for this command.
                case 'T':
                case 't':
                    position++;
                    point.X = ReadNumber(pathData, ref position);
                    point.Y = ReadNumber(pathData, ref position);
                    if (command == 't')
                    {
                        point += current;
                    }
                    glyph.Path.AddSmoothCubicTo(point.X, point.Y);
                    break;
                // Closing a figure leaves current where it was, so a following relative command is
                // offset from the last end point before the close.
                case 'Z':
                case 'z':
                    position++;
                    point = current;
                    glyph.Path.EndFigure();
                    break;
                // Whitespace between commands is skipped without moving current.
                case '\n':
                case '\r':
                case ' ':
                    position++;
                    point = current;
                    break;
                default:
                    throw new NotImplementedException(
                        string.Concat(
                            ResourceStore.GetString(276644),
                            command.ToString(),
                            ResourceStore.GetString(276671)
                        )
                    );
            }
            // Each branch that does not throw sets point, so current always holds the end point of
            // the last command.
            current = point;
        }
        return glyph;
    }

    /// <summary>
    /// The elements must appear in this order, because one position is shared by all scans; an
    /// element that begins before the previous one's end is not found. Lookups and DrawSample
    /// depend on this having run.
    /// </summary>
    public void Load(string svg)
    {
        int position = 0;
        // position advances past this element, so faceElement is searched only after the font
        // element's end tag.
        string fontElement = GetBetween(svg, ResourceStore.GetString(276608), ResourceStore.GetString(276614), ref position);
        fontId = GetAttribute(fontElement, ResourceStore.GetString(276597));
        // defaultAdvance has to be set here, before any ParseGlyph call uses it as fallback.
        TryGetIntAttribute(fontElement, ResourceStore.GetString(276494), out defaultAdvance);
        string faceElement = GetBetween(svg, ResourceStore.GetString(276559), ResourceStore.GetString(276585), ref position);
        familyName = GetAttribute(faceElement, ResourceStore.GetString(276973));
        TryGetIntAttribute(faceElement, ResourceStore.GetString(276961), out fontWeight);
        fontStyle = GetAttribute(faceElement, ResourceStore.GetString(276629));
        TryGetIntAttribute(faceElement, ResourceStore.GetString(276568), out kerning);
        // PanoseInfo indexes at least nine parts, so a missing attribute or one with fewer than
        // nine space-separated values throws.
        panose = new FontFile.PanoseInfo(
            GetAttribute(faceElement, ResourceStore.GetString(276586))
        );
        TryGetIntAttribute(faceElement, ResourceStore.GetString(276489), out ascent);
        TryGetIntAttribute(faceElement, ResourceStore.GetString(276598), out descent);
        TryGetIntAttribute(faceElement, ResourceStore.GetString(276938), out lineGap);
        TryGetIntAttribute(faceElement, ResourceStore.GetString(276616), out height);
        // The attribute must be present and split into at least four parts; repeated spaces yield
        // empty parts that parse as 0 and shift the later values.
        string[] box = GetAttribute(faceElement, ResourceStore.GetString(276506)).Split(
            new char[] { ' ' }
        );
        int.TryParse(box[0], out fontBox.Left);
        int.TryParse(box[1], out fontBox.Top);
        int.TryParse(box[2], out fontBox.Right);
        int.TryParse(box[3], out fontBox.Bottom);
        TryGetIntAttribute(faceElement, ResourceStore.GetString(276533), out capHeight);
        TryGetIntAttribute(faceElement, ResourceStore.GetString(276985), out xHeight);
        unicodeRange = GetAttribute(faceElement, ResourceStore.GetString(276519));
        // The missing glyph is parsed like any other glyph but is kept apart from the glyphs
        // dictionary.
        string missingGlyphElement = GetBetween(svg, ResourceStore.GetString(276606), ResourceStore.GetString(276585), ref position);
        missingGlyph = ParseGlyph(missingGlyphElement);
        string glyphElement = GetBetween(svg, ResourceStore.GetString(276576), ResourceStore.GetString(276585), ref position);
        // Loops until GetBetween returns null, meaning no further glyph start tag follows
        // position.
        while (glyphElement != null)
        {
            FontFile.Glyph glyph = ParseGlyph(glyphElement);
            if (glyph.CodePoint > 0)
            {
                glyphs.Add(glyph.CodePoint, glyph);
            }
            glyphElement = GetBetween(svg, ResourceStore.GetString(276576), ResourceStore.GetString(276585), ref position);
        }
    }

    /// <summary>
    /// Returns null for a character with no stored glyph; the char converts implicitly to its int
    /// code point key.
    /// </summary>
    internal Canvas2 GetGlyphPath(char character)
    {
        FontFile.Glyph glyph;
        if (glyphs.TryGetValue(character, out glyph))
        {
            return glyph.Path;
        }
        return null;
    }

    /// <summary>
    /// Returns the stored advance of character, or 0 when it has no glyph, the same result as
    /// GetCharWidth.
    /// </summary>
    internal double GetAdvanceWidth(char character, char nextCharacter)
    {
        FontFile.Glyph glyph;
        if (glyphs.TryGetValue(character, out glyph))
        {
            return glyph.Advance;
        }
        return 0d;
    }

    internal double GetCharWidth(char character)
    {
        FontFile.Glyph glyph;
        if (glyphs.TryGetValue(character, out glyph))
        {
            return glyph.Advance;
        }
        return 0d;
    }

    public void DrawSample(CanvasBase canvas)
    {
        // Size 30 metrics drive both the sample text and every guide line.
        FontMetrics metrics = new FontMetrics(this, 30d);
        TextBlock2 sample = new TextBlock2(
            familyName + ResourceStore.GetString(276921),
            metrics,
            default(Vector2),
            FontStyle2.Left,
            TextAlign.Top
        );
        Bounds padding = metrics.Padding;
        // offset places the padding box's left edge at 10: with padding.MinX = -2, offset is 12
        // and x + padding.MinX is 10. y likewise puts the baseline level, y + Baseline, at 10.
        double offset = 10d - padding.MinX;
        double x = offset;
        double y = 10d - metrics.Baseline;
        int length = 50;
        RgbaColor boxColor = new RgbaColor(0, 0, 0);
        RgbaColor baseColor = new RgbaColor(0, 0, 0);
        RgbaColor heightColor = new RgbaColor(255, 0, 0);
        RgbaColor baselineColor = new RgbaColor(255, 0, 0);
        RgbaColor leadingColor = new RgbaColor(12, 25, 200);
        RgbaColor spacingColor = new RgbaColor(12, 25, 200);
        RgbaColor descentColor = new RgbaColor(0, 150, 55);
        // First column: a 50-unit line at y and the padding box around the sample, both measured
        // from the same x and y.
        canvas.PaintLineCoordinates(
            x,
            y,
            x + length,
            y,
            baseColor
        );
        canvas.PaintRectangle(
            x + padding.MinX,
            y + padding.MinY,
            x + padding.MaxX,
            y + padding.MaxY,
            boxColor,
            1d
        );
        // The second column starts one and a half padding widths further right, and its lines are
        // three times as long, 150 units.
        x = x + metrics.Padding.Width * 1.5;
        length *= 3;
        // Each metric is drawn as a horizontal line at y plus its value, so every level shares the
        // origin of the padding box.
        double level = metrics.Height;
        canvas.PaintLineCoordinates(
            x,
            y + level,
            x + length,
            y + level,
            heightColor
        );
        level = metrics.Baseline;
        canvas.PaintLineCoordinates(
            x,
            y + level,
            x + length,
            y + level,
            baselineColor
        );
        level = metrics.Leading;
        canvas.PaintLineCoordinates(
            x,
            y + level,
            x + length,
            y + level,
            leadingColor
        );
        level = metrics.Spacing;
        canvas.PaintLineCoordinates(
            x,
            y + level,
            x + length,
            y + level,
            spacingColor
        );
        level = metrics.Descent;
        canvas.PaintLineCoordinates(
            x,
            y + level,
            x + length,
            y + level,
            descentColor
        );
        // The sample text is painted through a ClipWrapper carrying a translation of 10 and
        // offset.
        AffineTransform transform = AffineTransform.Identity();
        transform *= AffineTransform.Translation(10d, offset);
        ClipWrapper clip = new ClipWrapper(
            sample,
            transform
        );
        canvas.PaintDefault(
            clip,
            RgbaColor.Black
        );
        // Labels use size 12 metrics and are stacked one labelMetrics.LineHeight apart; each is
        // painted in the colour of one guide line.
        FontMetrics labelMetrics = new FontMetrics(
            this,
            12d
        );
        // length / 2 is integer division, 75 after the tripling, and the first label sits 1.5
        // large line heights below y.
        Vector2 location = new Vector2(
            x + length / 2,
            y + metrics.LineHeight * 1.5
        );
        canvas.PaintAtLocation(
            new TextBlock2(
                ResourceStore.GetString(276889),
                12d,
                default(Vector2),
                FontStyle2.Left,
                TextAlign.Top
            ),
            location,
            baselineColor
        );
        location.Y += labelMetrics.LineHeight;
        canvas.PaintAtLocation(
            new TextBlock2(
                ResourceStore.GetString(276949),
                12d,
                default(Vector2),
                FontStyle2.Left,
                TextAlign.Top
            ),
            location,
            descentColor
        );
        location.Y += labelMetrics.LineHeight;
        canvas.PaintAtLocation(
            new TextBlock2(
                ResourceStore.GetString(276959),
                12d,
                default(Vector2),
                FontStyle2.Left,
                TextAlign.Top
            ),
            location,
            leadingColor
        );
        location.Y += labelMetrics.LineHeight;
        canvas.PaintAtLocation(
            new TextBlock2(
                ResourceStore.GetString(276911),
                12d,
                default(Vector2),
                FontStyle2.Left,
                TextAlign.Top
            ),
            location,
            spacingColor
        );
        location.Y += labelMetrics.LineHeight;
        canvas.PaintAtLocation(
            new TextBlock2(
                ResourceStore.GetString(276880),
                12d,
                default(Vector2),
                FontStyle2.Left,
                TextAlign.Top
            ),
            location,
            heightColor
        );
        location.Y += labelMetrics.LineHeight;
        canvas.PaintAtLocation(
            new TextBlock2(
                ResourceStore.GetString(276902),
                12d,
                default(Vector2),
                FontStyle2.Left,
                TextAlign.Top
            ),
            location,
            baseColor
        );
        location.Y += labelMetrics.LineHeight;
        canvas.PaintAtLocation(
            new TextBlock2(
                ResourceStore.GetString(276869),
                12d,
                default(Vector2),
                FontStyle2.Left,
                TextAlign.Top
            ),
            location,
            boxColor
        );
    }

    /// <summary>
    /// Mutable record filled by ParseGlyph; each Glyph creates its own PathEditor, so outlines are
    /// never shared between glyphs.
    /// </summary>
    private class Glyph
    {
        public int Advance;

        public int CodePoint;

        public string GlyphName;

        public PathEditor Path = new PathEditor();
    }

    /// <summary>
    /// Parses a space-separated classification string into ten enum fields in fixed order; a part
    /// that is not an integer leaves its field at 0, and the tenth part is optional.
    /// </summary>
    private class PanoseInfo
    {
        private PanoseInfo.FamilyKind family;

        private PanoseInfo.SerifStyle serifStyle;

        private PanoseInfo.WeightKind weight;

        private PanoseInfo.ProportionKind proportion;

        private PanoseInfo.ContrastKind contrast;

        private PanoseInfo.StrokeKind strokeVariation;

        private PanoseInfo.ArmKind armStyle;

        private PanoseInfo.LetterFormKind letterForm;

        private PanoseInfo.MidlineKind midline;

        private PanoseInfo.XHeightKind xHeight;

        /// <summary>
        /// Nine parts are required, and fewer throw IndexOutOfRangeException. An integer outside an
        /// enum's named values is stored as is, since the cast does not check the range.
        /// </summary>
        public PanoseInfo(string value)
        {
            string[] parts = value.Split(new char[] { ' ' });
            int number;
            if (int.TryParse(parts[0], out number))
            {
                family = (PanoseInfo.FamilyKind)number;
            }
            if (int.TryParse(parts[1], out number))
            {
                serifStyle = (PanoseInfo.SerifStyle)number;
            }
            if (int.TryParse(parts[2], out number))
            {
                weight = (PanoseInfo.WeightKind)number;
            }
            if (int.TryParse(parts[3], out number))
            {
                proportion = (PanoseInfo.ProportionKind)number;
            }
            if (int.TryParse(parts[4], out number))
            {
                contrast = (PanoseInfo.ContrastKind)number;
            }
            if (int.TryParse(parts[5], out number))
            {
                strokeVariation = (PanoseInfo.StrokeKind)number;
            }
            if (int.TryParse(parts[6], out number))
            {
                armStyle = (PanoseInfo.ArmKind)number;
            }
            if (int.TryParse(parts[7], out number))
            {
                letterForm = (PanoseInfo.LetterFormKind)number;
            }
            if (int.TryParse(parts[8], out number))
            {
                midline = (PanoseInfo.MidlineKind)number;
            }
            if (parts.Length > 9 && int.TryParse(parts[9], out number))
            {
                xHeight = (PanoseInfo.XHeightKind)number;
            }
        }

        /// <summary>
        /// Every enum here uses 0 for Any and 1 for NoFit, so a field never assigned reads as Any.
        /// </summary>
        private enum FamilyKind : int
        {
            Any = 0,
            NoFit = 1,
            TextAndDisplay = 2,
            Script = 3,
            Decorative = 4,
            Pictorial = 5,
        }

        private enum SerifStyle : int
        {
            Any = 0,
            NoFit = 1,
            Cove = 2,
            ObtuseCove = 3,
            SquareCove = 4,
            ObtuseSquareCove = 5,
            Square = 6,
            Thin = 7,
            Oval = 8,
            Exaggerated = 9,
            Triangle = 10,
            NormalSans = 11,
            ObtuseSans = 12,
            PerpendicularSans = 13,
            Flared = 14,
            Rounded = 15,
        }

        private enum WeightKind : int
        {
            Any = 0,
            NoFit = 1,
            VeryLight = 2,
            Light = 3,
            ThinWeight = 4,
            Book = 5,
            Medium = 6,
            Demi = 7,
            Bold = 8,
            Heavy = 9,
            Black = 10,
            ExtraBlack = 11,
        }

        private enum ProportionKind : int
        {
            Any = 0,
            NoFit = 1,
            OldStyle = 2,
            Modern = 3,
            EvenWidth = 4,
            Expanded = 5,
            Condensed = 6,
            VeryExpanded = 7,
            VeryCondensed = 8,
            Monospaced = 9,
        }

        private enum ContrastKind : int
        {
            Any = 0,
            NoFit = 1,
            NoContrast = 2,
            VeryLow = 3,
            Low = 4,
            MediumLow = 5,
            Medium = 6,
            MediumHigh = 7,
            High = 8,
            VeryHigh = 9,
        }

        private enum StrokeKind : int
        {
            Any = 0,
            NoFit = 1,
            GradualDiagonal = 2,
            GradualTransitional = 3,
            GradualVertical = 4,
            GradualHorizontal = 5,
            RapidVertical = 6,
            RapidHorizontal = 7,
            InstantVertical = 8,
            InstantHorizontal = 9,
            Instant = 10,
        }

        private enum ArmKind : int
        {
            Any = 0,
            NoFit = 1,
            StraightHorizontal = 2,
            StraightWedge = 3,
            StraightVertical = 4,
            StraightSingleSerif = 5,
            StraightDoubleSerif = 6,
            NonStraightHorizontal = 7,
            NonStraightWedge = 8,
            NonStraightVertical = 9,
            NonStraightSingleSerif = 10,
            NonStraightDoubleSerif = 11,
        }

        private enum LetterFormKind : int
        {
            Any = 0,
            NoFit = 1,
            NormalContact = 2,
            NormalWeighted = 3,
            NormalBoxed = 4,
            NormalFlattened = 5,
            NormalRounded = 6,
            NormalOffCenter = 7,
            NormalSquare = 8,
            ObliqueContact = 9,
            ObliqueWeighted = 10,
            ObliqueBoxed = 11,
            ObliqueFlattened = 12,
            ObliqueRounded = 13,
            ObliqueOffCenter = 14,
            ObliqueSquare = 15,
        }

        private enum MidlineKind : int
        {
            Any = 0,
            NoFit = 1,
            StandardTrimmed = 2,
            StandardPointed = 3,
            StandardSerifed = 4,
            HighTrimmed = 5,
            HighPointed = 6,
            HighSerifed = 7,
            ConstantTrimmed = 8,
            ConstantPointed = 9,
            ConstantSerifed = 10,
            LowTrimmed = 11,
            LowPointed = 12,
            LowSerifed = 13,
        }

        private enum XHeightKind : int
        {
            Any = 0,
            NoFit = 1,
            ConstantSmall = 2,
            ConstantStandard = 3,
            ConstantLarge = 4,
            DuckingSmall = 5,
            DuckingStandard = 6,
            DuckingLarge = 7,
        }
    }
}
