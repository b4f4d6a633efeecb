using System;

namespace A
{
    internal class TypeFacePrinter : IVertexSource
    {
        /// <summary>
        /// Result of the parameterless GetSize. A D of zero means not yet measured, so the Text
        /// setter clears it, and text that measures zero wide is measured again on every call.
        /// </summary>
        private JCC totalSizeCache;

        /// <summary>
        /// Index into text of the character whose glyph is being emitted; only Rewind and
        /// NextVertex change it.
        /// </summary>
        private int currentChar;

        private IVertexSource currentGlyph;

        private StyledTypeFace typeFaceStyle;

        /// <summary>
        /// Pen position for the current character, built from advances and newline drops;
        /// NextVertex adds it to every vertex of that glyph.
        /// </summary>
        private JCC currentOffset;

        private ENC justification;

        private JCC origin;

        /// <summary>
        /// Convenience form that builds a StyledTypeFace from DefaultTypeFace.Instance at the given
        /// point size.
        /// </summary>
        public TypeFacePrinter(string text = "", double emSizeInPoints = 12.0, JCC origin = default(JCC), ENC justification = ENC.D, FNC baseline = FNC.M)
            : this(text, new StyledTypeFace(DefaultTypeFace.Instance, emSizeInPoints), origin, justification, baseline)
        {
        }

        private string text = "";

        public ENC Justification
        {
            get { return justification; }
            set { justification = value; }
        }

        public FNC Baseline { get; set; }

        public StyledTypeFace TypeFaceStyle
        {
            get { return typeFaceStyle; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; totalSizeCache = default(JCC); }
        }

        public JCC Origin
        {
            get { return origin; }

            set { origin = value; }
        }

        /// <summary>
        /// The box runs from DescentInPixels up by the measured height. The horizontal span depends
        /// on Justification and matches the x shift applied in NextVertex.
        /// </summary>
        public WCC LocalBounds
        {
            get
            {
                JCC size = GetSize();
                WCC bounds;
                switch (Justification)
                {
                    case ENC.D:
                        bounds = new WCC(0, typeFaceStyle.DescentInPixels, size.D, size.I + typeFaceStyle.DescentInPixels);
                        break;
                    case ENC.I:
                        bounds = new WCC(-size.D / 2, typeFaceStyle.DescentInPixels, size.D / 2, size.I + typeFaceStyle.DescentInPixels);
                        break;
                    case ENC.J:
                        bounds = new WCC(-size.D, typeFaceStyle.DescentInPixels, 0, size.I + typeFaceStyle.DescentInPixels);
                        break;
                    default:
                        throw new NotImplementedException();
                }
                bounds.NB(Origin);
                return bounds;
            }
        }
      
        /// <summary>
        /// Assigns the text field directly rather than through Text; totalSizeCache is still at its
        /// default here, so the first GetSize measures.
        /// </summary>
        public TypeFacePrinter(string text, StyledTypeFace typeFaceStyle, JCC origin = default(JCC), ENC justification = ENC.D, FNC baseline = FNC.M)
        {
            this.typeFaceStyle = typeFaceStyle;
            this.text = text;
            Justification = justification;
            Origin = origin;
            Baseline = baseline;
        }

        /// <summary>
        /// Takes style, Origin, Justification and Baseline from another printer but uses the new
        /// text; both printers refer to the same StyledTypeFace object.
        /// </summary>
        public TypeFacePrinter(string text, TypeFacePrinter copyPropertiesFrom)
            : this(text, copyPropertiesFrom.TypeFaceStyle, copyPropertiesFrom.Origin, copyPropertiesFrom.Justification, copyPropertiesFrom.Baseline)
        {
        }

        /// <summary>
        /// Restarts iteration at the first character and primes its glyph. Null or empty text
        /// leaves no current glyph, so NextVertex returns XCC.D at once.
        /// </summary>
        public void Rewind(int pathId)
        {
            currentChar = 0;
            currentOffset = new JCC(0, 0);
            if (text != null)
            {
                if (text.Length > 0)
                {
                    // Only the first glyph is primed here; a leading newline with no glyph lowers
                    // the pen by one em before any vertex is produced.
                    currentGlyph = typeFaceStyle.GetGlyphForCharacter(text[currentChar]);
                    if (currentGlyph != null)
                    {
                        currentGlyph.Rewind(0);
                    }
                    else if (text[currentChar] == '\n')
                    {
                        currentOffset.I -= typeFaceStyle.EmSizeInPixels;
                    }
                }
            }
        }

        public YCC.XCC NextVertex(out double x, out double y)
        {
            x = 0;
            y = 0;
            if (text != null)
            {
                if (text.Length > 0)
                {
                    // Starting from XCC.D means that, with no current glyph, the loop below moves
                    // straight on to the next character.
                    YCC.XCC command = YCC.XCC.D;
                    if (currentGlyph != null)
                    {
                        command = currentGlyph.NextVertex(out x, out y);
                    }
                    double xAlignOffset = 0;
                    // Runs on every vertex, but after the first measurement it normally returns
                    // the cached size.
                    JCC size = GetSize();
                    // Justification shifts the whole text by none, half or all of the measured D:
                    // with a D of 40, ENC.I gives -20 and ENC.J gives -40.
                    switch (Justification)
                    {
                        case ENC.D:
                            xAlignOffset = 0;
                            break;
                        case ENC.I:
                            xAlignOffset = -size.D / 2;
                            break;
                        case ENC.J:
                            xAlignOffset = -size.D;
                            break;
                        default:
                            throw new NotImplementedException();
                    }
                    double yAlignOffset = 0;
                    // Baseline shifts by none, all or half of the ascent; any other value throws
                    // NotImplementedException, as an unhandled Justification does above.
                    switch (Baseline)
                    {
                        case FNC.M:
                            yAlignOffset = 0;
                            break;
                        case FNC.D:
                            yAlignOffset = -typeFaceStyle.AscentInPixels;
                            break;
                        case FNC.I:
                            yAlignOffset = -typeFaceStyle.AscentInPixels / 2;
                            break;
                        default:
                            throw new NotImplementedException();
                    }
                    // While the glyph returns XCC.D or there is none, the loop adds the kerned
                    // advance to the next character to the pen and loads that character's glyph.
                    // It stops once a glyph gives another command or the last character is
                    // reached.
                    while (command == YCC.XCC.D && currentChar < text.Length - 1)
                    {
                        if (currentChar < text.Length)
                        {
                            currentOffset.D += typeFaceStyle.GetAdvanceForCharacter(text[currentChar], text[currentChar + 1]);
                        }
                        else
                        {
                            currentOffset.D += typeFaceStyle.GetAdvanceForCharacter(text[currentChar]);
                        }
                        currentChar++;
                        currentGlyph = typeFaceStyle.GetGlyphForCharacter(text[currentChar]);
                        if (currentGlyph != null)
                        {
                            currentGlyph.Rewind(0);
                            command = currentGlyph.NextVertex(out x, out y);
                        }
                        else if (text[currentChar] == '\n')
                        {
                            if (currentChar + 1 < text.Length - 1)
                            {
                                if (text[currentChar + 1] == '\n')
                                {
                                    if (text[currentChar] != text[currentChar + 1])
                                    {
                                        currentChar++;
                                    }
                                }
                            }
                            currentOffset.D = 0;
                            currentOffset.I -= typeFaceStyle.EmSizeInPixels;
                        }
                    }
                    // Glyph vertices are local to the glyph, so every offset is added here. A
                    // glyph at pen D 10, with Origin D 5 and ENC.D, turns a vertex at x 2 into 17.
                    x = x + (currentOffset.D + xAlignOffset + Origin.D);
                    y = y + (currentOffset.I + yAlignOffset + Origin.I);
                    return command;
                }
            }
            return YCC.XCC.D;
        }
        
        public void Render(EIC graphics, RDC color)
        {
            graphics.GB((IVertexSource)this, color);
        }

        public JCC GetSize()
        {
            if (totalSizeCache.D == 0)
            {
                JCC size;
                GetSize(0, Math.Max(0, text.Length - 1), out size);
                totalSizeCache = size;
            }
            return totalSizeCache;
        }

        public void GetSize(int startIndex, int endIndex, out JCC size)
        {
            size = default(JCC);
            size.D = 0;
            size.I = typeFaceStyle.EmSizeInPixels;
            double lineWidth = 0;
            for (int i = startIndex; i < endIndex; i++)
            {
                if (text[i] == '\n')
                {
                    if (i + 1 < endIndex)
                    {
                        if (text[i + 1] == '\n')
                        {
                            if (text[i] != text[i + 1])
                            {
                                i++;
                            }
                        }
                    }
                    lineWidth = 0;
                    size.I += typeFaceStyle.EmSizeInPixels;
                }
                else
                {
                    // Each non-newline character adds its kerned advance against the next one;
                    // when called from GetSize(), i stays below the last index, so text[i + 1]
                    // exists.
                    lineWidth += typeFaceStyle.GetAdvanceForCharacter(text[i], text[i + 1]);
                    if (lineWidth > size.D)
                    {
                        size.D = lineWidth;
                    }
                }
            }
            // The character at endIndex has no pair, so its plain advance is added to D after the
            // widest line is chosen: for "ab", D is advance(a, b) plus advance(b).
            if (text.Length > endIndex)
            {
                size.D += typeFaceStyle.GetAdvanceForCharacter(text[endIndex]);
            }
        }

        public int NumLines()
        {
            int startIndex = 0;
            int endIndex = text.Length - 1;
            return NumLines(startIndex, endIndex);
        }

        public int NumLines(int startIndex, int endIndex)
        {
            // Counting starts at one line, and only a newline strictly before endIndex adds one:
            // "a\n" gives 1 and "a\nb" gives 2.
            int lineCount = 1;
            // Both indices are clamped into the text, so empty text gives 0 and 0 and a count of
            // 1.
            startIndex = Math.Max(0, Math.Min(startIndex, text.Length - 1));
            endIndex = Math.Max(0, Math.Min(endIndex, text.Length - 1));
            for (int i = startIndex; i < endIndex; i++)
            {
                if (text[i] == '\n')
                {
                    if (i + 1 < endIndex)
                    {
                        if (text[i + 1] == '\n')
                        {
                            if (text[i] != text[i + 1])
                            {
                                i++;
                            }
                        }
                    }
                    lineCount++;
                }
            }
            return lineCount;
        }

        public void GetOffset(int startIndex, int endIndex, out JCC offset)
        {
            offset = JCC.O;
            endIndex = Math.Min(text.Length - 1, endIndex);
            for (int i = startIndex; i <= endIndex; i++)
            {
                if (text[i] == '\n')
                {
                    offset.D = 0;
                    offset.I -= typeFaceStyle.EmSizeInPixels;
                    continue;
                }
                if (i < text.Length - 1)
                {
                    offset.D = offset.D + typeFaceStyle.GetAdvanceForCharacter(text[i], text[i + 1]);
                }
                else
                {
                    offset.D += typeFaceStyle.GetAdvanceForCharacter(text[i]);
                }
            }
        }

        public JCC GetOffsetLeftOfCharacterIndex(int characterIndex)
        {
            // Measures characters 0 to characterIndex - 1, which gives the pen position where
            // characterIndex starts; for index 0 the loop does not run and JCC.O is returned.
            GetOffset(0, characterIndex - 1, out JCC offset);
            return offset;
        }

        public int GetCharacterIndexClosestTo(JCC position)
        {
            int closestIndex = -1;
            double closestXDistanceSquared = double.MaxValue;
            double closestYDistanceSquared = double.MaxValue;
            JCC offset = new JCC(0, typeFaceStyle.EmSizeInPixels * (double)NumLines());
            int startIndex = 0;
            int endIndex = text.Length - 1;
            if (text.Length > 0)
            {
                startIndex = Math.Max(0, Math.Min(startIndex, text.Length - 1));
                endIndex = Math.Max(0, Math.Min(endIndex, text.Length - 1));
                for (int i = startIndex; i <= endIndex; i++)
                {
                    // Each index is tried at the pen position before its own character is added,
                    // which is the caret slot to its left.
                    UpdateClosest(ref position, ref closestIndex, ref closestXDistanceSquared, ref closestYDistanceSquared, ref offset, i);
                    if (text[i] == '\r')
                    {
                        throw new Exception("All \\r's should have been converted to \\n's.");
                    }
                    if (text[i] == '\n')
                    {
                        offset.D = 0;
                        offset.I -= typeFaceStyle.EmSizeInPixels;
                    }
                    else
                    {
                        // GetOffset over the single index i yields that character's advance,
                        // kerned against the next one when there is a next one.
                        GetOffset(i, i, out JCC characterOffset);
                        offset.D += characterOffset.D;
                    }
                }
                // One extra candidate, endIndex + 1, is the slot after the last character, so
                // results run from 0 to text.Length; empty text skips all of this and returns -1.
                UpdateClosest(ref position, ref closestIndex, ref closestXDistanceSquared, ref closestYDistanceSquared, ref offset, endIndex + 1);
            }
            return closestIndex;
        }

        private static void UpdateClosest(ref JCC position, ref int closestIndex, ref double closestXDistanceSquared, ref double closestYDistanceSquared, ref JCC offset, int index)
        {
            JCC delta = JCC.AC(position, offset);
            double yDistanceSquared = delta.I * delta.I;
            if (yDistanceSquared < closestYDistanceSquared)
            {
                closestYDistanceSquared = yDistanceSquared;
                closestXDistanceSquared = delta.D * delta.D;
                closestIndex = index;
                return;
            }
            if (yDistanceSquared == closestYDistanceSquared)
            {
                double xDistanceSquared = delta.D * delta.D;
                if (xDistanceSquared < closestXDistanceSquared)
                {
                    closestXDistanceSquared = xDistanceSquared;
                    closestIndex = index;
                }
            }
        }
    }
}
