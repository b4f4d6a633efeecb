/*
 * Lays out a string as stroked glyphs from a packed byte font table and hands the strokes out one
 * point at a time. The font bytes come from GlyphTables.FontData; SetCursor reads the offset of a
 * 257-entry ushort index from byte 0, and each character's low byte picks a start and end offset
 * into the stroke data after that index. SetFontMetrics sets the scales every stroke delta is
 * multiplied by, and SetPen places the first point. ReadNext walks the text through a small state
 * machine, while GetGlyphSize, MeasureRange and WrapText replay the same deltas without moving the
 * pen, to size text or find the character index nearest a point.
 */
using System;

/// <summary>
/// Each newline subtracts FontSize plus line spacing from y, so later lines have lower y than
/// earlier ones.
/// </summary>
[Obsolete("All of these shoud use the new font stuff.  You probably want a StringPrinter or a TextWidget in this spot.")]
internal sealed class StrokeTextLayout : Canvas2
{
    /// <summary>
    /// originX is where the pen returns on a newline; penX and penY move as ReadNext consumes
    /// strokes.
    /// </summary>
    private double originX;
    private double penX;
    private double penY;
    private double widthScale;
    private double fontSize;
    private double letterSpacing;
    private double lineSpacing;
    private string text;
    private int textIndex;
    private byte[] fontData;
    private StrokeTextLayout.ReadState state;
    /// <summary>
    /// tableOffset locates the glyph index, glyphBase the stroke bytes after it, and strokeIndex up
    /// to strokeEnd bounds the current glyph's remaining two-byte strokes.
    /// </summary>
    private int tableOffset;
    private int glyphBase;
    private int strokeIndex;
    private int strokeEnd;
    private double scaleX;
    private double scaleY;

    public double FontSize
    {
        get
        {
            return this.fontSize;
        }
        set
        {
            this.fontSize = value;
            double unitsPerEm = this.ReadUShort(4);
            // scaleY is the size over the ushort at byte 4; scaleX multiplies it by the width
            // factor, so a width factor of 0.5 halves every horizontal delta.
            this.scaleY = this.fontSize / unitsPerEm;
            this.scaleX = this.scaleY * this.widthScale;
        }
    }

    public double Ascent
    {
        get
        {
            // Fixed fractions of the size rather than font values: at size 20 the ascent is 3 and
            // the descent 4.
            return this.fontSize * 0.15;
        }
    }

    public double Descent
    {
        get
        {
            return this.fontSize * 0.2;
        }
    }

    public StrokeTextLayout()
    {
        this.fontData = GlyphTables.FontData;
        // fontData has to be assigned first because SetCursor reads the table offset from it.
        this.SetCursor(0);
        this.penX = 0.0;
        this.penY = 0.0;
        this.originX = 0.0;
        // widthScale is set before FontSize because the FontSize setter multiplies by it.
        this.widthScale = 1.0;
        this.FontSize = 0.0;
        this.letterSpacing = 0.0;
        this.state = StrokeTextLayout.ReadState.Ready;
        this.lineSpacing = 0.0;
    }

    public void LayoutLine(double size)
    {
        this.SetFontMetrics(size, 1.0);
    }

    public void SetFontMetrics(double size, double widthScale)
    {
        // Zero for either argument is rejected; negative values pass through.
        if (size == 0.0 || widthScale == 0.0)
            throw new Exception(ResourceStore.GetString(21068));
        this.widthScale = widthScale;
        this.FontSize = size;
        // This replaces any earlier SetLineSpacing value, so call SetLineSpacing afterwards to
        // override it; at size 10 a newline moves the pen down 10 + 15 = 25.
        this.lineSpacing = this.FontSize * 1.5;
    }

    public void SetLetterSpacing(double spacing)
    {
        this.letterSpacing = spacing;
    }

    public void SetLineSpacing(double spacing)
    {
        this.lineSpacing = spacing;
    }

    public void SetPen(double x, double y)
    {
        this.penX = this.originX = x;
        this.penY = y;
    }

    public string Text
    {
        get
        {
            return this.text;
        }
        set
        {
            this.text = value;
        }
    }

    public void SetText(string value)
    {
        this.text = value;
    }

    private ushort ReadUShort(int offset)
    {
        // Little-endian: the byte at offset is the low half, the next byte the high half.
        return (ushort)(this.fontData[offset] | (ushort)(this.fontData[offset + 1] << 8));
    }

    /// <summary>
    /// The glyph argument is not used. This restarts the text from index 0 and loads the table
    /// offsets, and it must run before ReadNext.
    /// </summary>
    public void SetCursor(int glyph)
    {
        this.state = StrokeTextLayout.ReadState.Ready;
        if (this.fontData == null)
            return;
        this.tableOffset = this.ReadUShort(0);
        // Skips the 514-byte index: a glyph's start is at code*2 and its end at code*2+2, so code
        // 255 reads up to byte 513 past tableOffset.
        this.glyphBase = this.tableOffset + 514;
        // Only the text position is rewound; the pen keeps its place, so SetPen decides where a
        // rerun begins.
        this.textIndex = 0;
    }

    private void GetGlyphSize(char character, out double width, out double height)
    {
        width = 0.0;
        height = 0.0;
        if (this.fontData == null)
            return;
        // Only the low byte selects a glyph, so U+0141 uses the same entry as U+0041.
        int code = character & 255;
        if (code == 13 || code == 10)
        {
            height -= this.FontSize + this.lineSpacing;
            return;
        }
        int entry = code * 2;
        int index = this.glyphBase + this.ReadUShort(this.tableOffset + entry);
        int end = this.glyphBase + this.ReadUShort(this.tableOffset + entry + 2);
        while (index < end)
        {
            int dx = (sbyte)this.fontData[index++];
            // Shifting left then arithmetic right drops the flag bit and sign-extends the low
            // seven bits: 0x7F gives -1 and 0x83 gives 3.
            int dy = (sbyte)((sbyte)((sbyte)this.fontData[index++] << 1) >> 1);
            // Width and height are the net sum of all deltas, so they give the glyph's advance
            // rather than its ink extent.
            width += dx * this.scaleX;
            height += dy * this.scaleY;
        }
    }

    public int WrapText(Vector2 point)
    {
        // Finds the caret index whose start position, measured from (0,0), lies closest to point;
        // last + 1 means after the final character, and empty text gives -1.
        int nearest = -1;
        double bestDistance = double.MaxValue;
        Vector2 pen = default(Vector2);
        pen.X = 0.0;
        pen.Y = 0.0;
        int last = this.text.Length - 1;
        if (this.text.Length <= 0)
            return nearest;
        for (int index = 0; index <= last; index++)
        {
            // Scoring happens before advancing, so index i is judged at the point where character
            // i starts, and a tie keeps the earlier index.
            double distance = (pen - point).Length;
            if (distance < bestDistance)
            {
                bestDistance = distance;
                nearest = index;
            }
            char character = this.text[index];
            if (character == '\r' || character == '\n')
            {
                pen.X = 0.0;
                pen.Y -= this.FontSize + this.lineSpacing;
            }
            else
            {
                double width;
                double height;
                this.GetGlyphSize(character, out width, out height);
                pen.X += width + this.letterSpacing;
                pen.Y += height;
            }
        }
        double endDistance = (pen - point).Length;
        if (endDistance < bestDistance)
            nearest = last + 1;
        return nearest;
    }

    public void MeasureText(out Vector2 size)
    {
        // Empty text passes -1 here, but MeasureRange returns before using it.
        this.MeasureRange(0, this.text.Length - 1, out size);
    }

    public void MeasureRange(int first, int last, out Vector2 size)
    {
        double lineWidth = 0.0;
        size = default(Vector2);
        if (this.text.Length <= 0)
            return;
        // Both ends are clamped into the text: with length 5, first -3 and last 9 become 0 and 4;
        // if first ends up past last nothing is measured and size stays zero.
        first = Math.Max(0, Math.Min(first, this.text.Length - 1));
        last = Math.Max(0, Math.Min(last, this.text.Length - 1));
        for (int index = first; index <= last; index++)
        {
            char character = this.text[index];
            if (character == '\r' || character == '\n')
            {
                lineWidth = 0.0;
                size.Y -= this.FontSize + this.lineSpacing;
                continue;
            }
            double width;
            double height;
            this.GetGlyphSize(character, out width, out height);
            lineWidth += width + this.letterSpacing;
            // X is the widest line; Y sums vertical deltas and newline drops, so multi-line text
            // yields a negative Y.
            size.X = Math.Max(lineWidth, size.X);
            size.Y += height;
        }
    }

    public Iteration.ElementKind ReadNext(out double x, out double y)
    {
        x = 0.0;
        y = 0.0;
        while (true)
        {
            switch (this.state)
            {
                case StrokeTextLayout.ReadState.Ready:
                    if (this.fontData == null)
                        return Iteration.ElementKind.None;
                    this.state = StrokeTextLayout.ReadState.Scanning;
                    goto case StrokeTextLayout.ReadState.Scanning;
                case StrokeTextLayout.ReadState.Scanning:
                    // Once the text is exhausted the state stays Scanning and every call returns
                    // None until SetCursor rewinds.
                    if (this.textIndex == this.text.Length)
                        return Iteration.ElementKind.None;
                    int character = this.text[this.textIndex++] & 255;
                    if (character == 13 || character == 10)
                    {
                        this.penX = this.originX;
                        this.penY -= this.FontSize + this.lineSpacing;
                        continue;
                    }
                    int entry = character * 2;
                    this.strokeIndex = this.glyphBase + this.ReadUShort(this.tableOffset + entry);
                    this.strokeEnd = this.glyphBase + this.ReadUShort(this.tableOffset + entry + 2);
                    // A glyph opens with the pen position before any delta, reported as a Line
                    // element.
                    this.state = StrokeTextLayout.ReadState.Emitting;
                    goto case StrokeTextLayout.ReadState.Emitting;
                case StrokeTextLayout.ReadState.Emitting:
                    x = this.penX;
                    y = this.penY;
                    this.state = StrokeTextLayout.ReadState.Finished;
                    return Iteration.ElementKind.Line;
                case StrokeTextLayout.ReadState.Finished:
                    if (this.strokeIndex >= this.strokeEnd)
                    {
                        // At the end of a glyph the pen moves right by the letter spacing before
                        // the next character.
                        this.state = StrokeTextLayout.ReadState.Scanning;
                        this.penX += this.letterSpacing;
                        continue;
                    }
                    // Each stroke is two bytes: a signed dx, then a byte whose top bit is a flag
                    // and whose low seven bits are a signed dy.
                    int dx = (sbyte)this.fontData[this.strokeIndex++];
                    sbyte packed = (sbyte)this.fontData[this.strokeIndex++];
                    int penFlag = packed & 128;
                    int dy = (sbyte)((sbyte)(packed << 1) >> 1);
                    this.penX += dx * this.scaleX;
                    this.penY += dy * this.scaleY;
                    x = this.penX;
                    y = this.penY;
                    // A clear flag gives Arc and a set flag gives Line; both report the pen after
                    // the delta is applied.
                    if (penFlag == 0)
                        return Iteration.ElementKind.Arc;
                    return Iteration.ElementKind.Line;
                default:
                    throw new Exception(ResourceStore.GetString(21008));
            }
        }
    }

    private enum ReadState
    {
        Ready = 0,
        Scanning = 1,
        Emitting = 2,
        Finished = 3,
    }
}
