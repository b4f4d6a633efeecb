internal class TextBlock2 : Canvas2
{
    private int charIndex;

    private Vector2 caret;

    private Canvas2 currentElement;

    private FontMetrics font;

    private Vector2 extent;

    private FontStyle2 alignment;

    private TextAlign wrapping;

    private Vector2 origin;

    /// <summary>Horizontal alignment</summary>
    public FontStyle2 Alignment
    {
        get
        {
            return alignment;
        }

        set
        {
            alignment = value;
        }
    }

    /// <summary>Vertical alignment</summary>
    public TextAlign Wrapping
    {
        get
        {
            return wrapping;
        }

        set
        {
            wrapping = value;
        }
    }

    /// <summary>
    /// Gets the associated font.
    /// </summary>
    public FontMetrics Font
    {
        get
        {
            return font;
        }
    }

    /// <summary>
    /// Gets or sets the text contents of the renderable text.
    /// </summary>
    public string Text
    {
        get
        {
            return text;
        }

        set
        {
            text = value;
            extent = Vector2.Zero;
        }
    }

    /// <summary>
    /// Gets or sets the point at which this text is to be rendered.
    /// </summary>
    public Vector2 Origin
    {
        get
        {
            return origin;
        }

        set
        {
            origin = value;
        }
    }

    /// <summary>
    /// Constructs an instance of <see cref="TextBlock2" />.
    /// </summary>
    /// <param name="text">The contents of this renderable text.</param>
    /// <param name="fontSize">The font size in points.</param>
    /// <param name="location">The point at which this text is to be rendered.</param>
    /// <param name="horizontalAlignment">The horizontal alignment of this text with respect to the specified location.</param>
    /// <param name="verticalAlignment">The vertical alignment of this text with respect to the specified location.</param>
    public TextBlock2(string text = "", double fontSize = 12, Vector2 location = default, FontStyle2 horizontalAlignment = FontStyle2.Left, TextAlign verticalAlignment = TextAlign.Top)

    : this(text, new FontMetrics(CodecFactory.Instance, fontSize), location, horizontalAlignment, verticalAlignment)
    {
    }

    /// <summary>
    /// The text that is being rendered.
    /// </summary>
    private string text = "";

    /// <summary>
    /// Constructs an instance of <see cref="TextBlock2" />.
    /// </summary>
    /// <param name="text">The contents of this renderable text.</param>
    /// <param name="font">The font to be used.</param>
    /// <param name="location">The point at which this text is to be rendered.</param>
    /// <param name="horizontalAlignment">The horizontal alignment of this text with respect to the specified location.</param>
    /// <param name="verticalAlignment">The vertical alignment of this text with respect to the specified location.</param>
    public TextBlock2(string text, FontMetrics font, Vector2 location = default, FontStyle2 horizontalAlignment = FontStyle2.Left, TextAlign verticalAlignment = TextAlign.Top)
    {
        this.font = font;
        this.text = text;
        Alignment = horizontalAlignment;
        Wrapping = verticalAlignment;
        Origin = location;
    }

    public TextBlock2(string text, TextBlock2 template) : this(text, template.Font, template.Origin, template.Alignment, template.Wrapping)
    {
    }

    public Bounds Bounds
    {
        get
        {
            Vector2 size = ComputeExtent();
            FontStyle2 horizontal = Alignment;

            Bounds bounds;
            switch (horizontal)
            {
                case FontStyle2.Left:
                    // Bounds run from the font baseline value up to the extent height plus that
                    // value. Only the horizontal alignment shifts them, and vertical alignment is
                    // ignored here.
                    bounds = new Bounds(0, font.Baseline, size.X, size.Y + font.Baseline);
                    break;
                case FontStyle2.Center:
                    bounds = new Bounds(-size.X / 2, font.Baseline, size.X / 2, size.Y + font.Baseline);
                    break;
                case FontStyle2.Right:
                    bounds = new Bounds(-size.X, font.Baseline, 0, size.Y + font.Baseline);
                    break;
                default:
                    throw new System.NotImplementedException();
            }

            bounds.TranslateBy(Origin);
            return bounds;
        }
    }

    /// <summary>
    /// Moves the caret back to the start of the text and arranges the element of the first character.
    /// </summary>
    /// <param name="offset">Not used.</param>
    public void SetCursor(int offset)
    {
        // Resets the walk so that ReadNext starts again from the first character. An empty or null
        // text leaves currentElement unchanged.
        charIndex = 0;
        caret = new Vector2(0, 0);
        if (text != null)
        {
            if (text.Length > 0)
            {
                currentElement = font.FindElement(text[charIndex]);
                if (currentElement != null)
                {
                    currentElement.SetCursor(0);
                }
                else if (text[charIndex] == '\n')
                {
                    caret.Y -= font.LineHeight;
                }
            }
        }
    }

    /// <summary>
    /// Advances through the text until an element reports a result, and gives the aligned position of that result.
    /// </summary>
    /// <param name="x">The horizontal position, including alignment and origin.</param>
    /// <param name="y">The vertical position, including alignment and origin.</param>
    /// <returns>The kind reported by the current element.</returns>
    public Iteration.ElementKind ReadNext(out double x, out double y)
    {
        x = 0;
        y = 0;

        if (text != null)
        {
            if (text.Length > 0)
            {
                Iteration.ElementKind kind = Iteration.ElementKind.None;
                if (currentElement != null)
                {
                    kind = currentElement.ReadNext(out x, out y);
                }

                Vector2 size = ComputeExtent();
                FontStyle2 horizontal = Alignment;
                double offsetX = 0;
                switch (horizontal)
                {
                    case FontStyle2.Left:
                        offsetX = 0;
                        break;
                    case FontStyle2.Center:
                        offsetX = -size.X / 2;
                        break;
                    case FontStyle2.Right:
                        offsetX = -size.X;
                        break;
                    default:
                        throw new System.NotImplementedException();
                }

                double offsetY = 0;
                TextAlign vertical = Wrapping;
                switch (vertical)
                {
                    case TextAlign.Top:
                        offsetY = 0;
                        break;
                    case TextAlign.Bottom:
                        offsetY = -font.Height;
                        break;
                    case TextAlign.Middle:
                        offsetY = -font.Height / 2;
                        break;
                    default:
                        throw new System.NotImplementedException();
                }

                // Advances one character at a time while the current element reports None,
                // stopping at the last character so that charIndex + 1 is always a valid index.
                while (kind == Iteration.ElementKind.None && charIndex < text.Length - 1)
                {
                    if (charIndex < text.Length)
                    {
                        // Inside the loop charIndex is always below text.Length - 1, so this
                        // branch is the one that runs and the caret moves by the pair advance of
                        // this character and the next.
                        caret.X += font.KerningBetween(text[charIndex], text[charIndex + 1]);
                    }
                    else
                    {
                        caret.X += font.AdvanceOf(text[charIndex]);
                    }

                    charIndex++;
                    currentElement = font.FindElement(text[charIndex]);
                    if (currentElement != null)
                    {
                        currentElement.SetCursor(0);
                        kind = currentElement.ReadNext(out x, out y);
                    }
                    else if (text[charIndex] == '\n')
                    {
                        // A second '\n' is skipped only when the two characters differ, which two
                        // '\n' characters never do, so consecutive newlines each start a line.
                        if (charIndex + 1 < text.Length - 1)
                        {
                            if (text[charIndex + 1] == '\n')
                            {
                                if (text[charIndex] != text[charIndex + 1])
                                {
                                    charIndex++;
                                }
                            }
                        }

                        caret.X = 0;
                        // Lines advance downward by decreasing Y, one line height per newline, so
                        // the second line sits at caret.Y = -LineHeight.
                        caret.Y -= font.LineHeight;
                    }
                }

                // The element position is offset by the caret, the alignment shift and the origin.
                // For example, centred text 100 pixels wide at origin X 50 shifts by -50 first and
                // starts at X 0.
                x = x + (caret.X + offsetX + Origin.X);
                y = y + (caret.Y + offsetY + Origin.Y);
                return kind;
            }
        }

        return Iteration.ElementKind.None;
    }

    /// <summary>Renders this text to the drawing context.</summary>
    public void Accept(CanvasBase canvas, RgbaColor color)
    {
        canvas.PaintDefault(this, color);
    }

    /// <summary>
    /// Gets the dimensions of the instance of <see cref="TextBlock2" />, independent of alignment or offset.
    /// </summary>
    /// <returns>The cached dimensions of the text.</returns>
    public Vector2 ComputeExtent()
    {
        // A zero cached width means the extent has not been computed yet; text whose measured
        // width is zero is therefore remeasured on every call. The cache is cleared when Text is
        // set, so the next call measures the new text.
        double width = extent.X;
        double empty = 0;
        {
            if (width == empty)
            {
                // For an empty string the end index clamps to 0, so MeasureRange skips the loop
                // and reports a width of zero with a height of one line.
                MeasureRange(0, System.Math.Max(0, text.Length - 1), out Vector2 measured);
                extent = measured;
            }
        }

        return extent;
    }

    /// <summary>Measures the widest line and the total height of the specified range.</summary>
    /// <param name="start">The character index at which to begin measuring.</param>
    /// <param name="end">The character index at which to stop measuring.</param>
    /// <param name="size">The measured width and height.</param>
    public void MeasureRange(int start, int end, out Vector2 size)
    {
        size.X = 0;
        size.Y = font.LineHeight;
        double lineWidth = 0;
        int index = start;
        // The loop stops before end, so the character at end is added afterwards by its plain
        // width and not by a pair advance.
        while (index < end)
        {
            if (text[index] == '\n')
            {
                if (index + 1 < end && text[index + 1] == '\n' && text[index] != text[index + 1])
                {
                    index++;
                }

                lineWidth = 0;
                size.Y += font.LineHeight;
            }
            else
            {
                // index + 1 is at most end, so the pair lookup stays inside the text while end is
                // at most Length - 1.
                lineWidth += font.KerningBetween(text[index], text[index + 1]);
                if (lineWidth > size.X)
                {
                    size.X = lineWidth;
                }
            }

            index++;
        }

        if (text.Length > end)
        {
            // Adds the last character's own width to the widest line total, even when that line is
            // not the widest one.
            size.X += font.AdvanceOf(text[end]);
        }
    }

    /// <summary>
    /// Gets the number of lines in the text.
    /// </summary>
    /// <returns>A count of lines in the text</returns>
    public int CountLines()
    {
        return CountLinesIn(0, text.Length - 1);
    }

    /// <summary>
    /// Gets the number of lines in the specified range.
    /// </summary>
    /// <param name="start">A character index from which to count</param>
    /// <param name="end">A final character index</param>
    /// <returns>the number of lines in the specified range</returns>
    public int CountLinesIn(int start, int end)
    {
        int count = 1;
        // Both indices are clamped into the text, so an empty text or a range out of bounds still
        // counts as one line.
        start = System.Math.Max(0, System.Math.Min(start, text.Length - 1));
        end = System.Math.Max(0, System.Math.Min(end, text.Length - 1));
        int index = start;
        while (index < end)
        {
            if (text[index] == '\n')
            {
                if (index + 1 < end && text[index + 1] == '\n' && text[index] != text[index + 1])
                {
                    index++;
                }

                count++;
            }

            index++;
        }

        return count;
    }

    /// <summary>Gets the caret offset reached after the specified range.</summary>
    /// <param name="start">The character index at which to begin measuring.</param>
    /// <param name="end">The character index at which to stop measuring.</param>
    /// <param name="offset">The caret offset, in pixels, after the specified range.</param>
    public void GetCharBounds(int start, int end, out Vector2 offset)
    {
        offset = Vector2.Zero;
        end = System.Math.Min(text.Length - 1, end);
        int index = start;
        // The end index is inclusive; the last character of the text uses its own width because it
        // has no following character to pair with.
        while (index <= end)
        {
            if (text[index] == '\n')
            {
                offset.X = 0;
                // Matches ReadNext, where each newline lowers Y by one line height and resets X.
                offset.Y -= font.LineHeight;
            }
            else if (index < text.Length - 1)
            {
                offset.X += font.KerningBetween(text[index], text[index + 1]);
            }
            else
            {
                offset.X += font.AdvanceOf(text[index]);
            }

            index++;
        }
    }

    /// <summary>Gets the caret offset that precedes the specified character.</summary>
    /// <param name="characterIndex">A character in the visual.</param>
    /// <returns>The caret offset before the specified character.</returns>
    public Vector2 GetCharExtent(int characterIndex)
    {
        // Measures up to the character before the index, so index 0 gives a zero offset.
        GetCharBounds(0, characterIndex - 1, out Vector2 offset);
        return offset;
    }

    /// <summary>
    /// Gets a character offset that corresponds to the specified geometrical point in the visual.
    /// </summary>
    /// <param name="pt">The point at which to determine character index.</param>
    /// <returns>The index of the character closest to the specified point, or -1 when there is no text.</returns>
    public int HitTest(Vector2 pt)
    {
        int closest = -1;
        double bestDistanceX = double.MaxValue;
        double bestDistanceY = double.MaxValue;
        // The walk starts at Y equal to the total height of all lines and moves down a line at
        // each newline.
        Vector2 position = new Vector2(0, font.LineHeight * CountLines());
        int start = 0;
        int end = text.Length - 1;
        if (text.Length <= 0)
        {
            return closest;
        }

        start = System.Math.Max(0, System.Math.Min(start, text.Length - 1));
        end = System.Math.Max(0, System.Math.Min(end, text.Length - 1));
        int index = start;
        while (index <= end)
        {
            UpdateClosest(ref pt, ref closest, ref bestDistanceX, ref bestDistanceY, ref position, index);
            if (text[index] == '\r')
            {
                // A carriage return is rejected, so text must use '\n' alone for line breaks.
                throw new System.Exception(ResourceStore.GetString(264129));
            }

            if (text[index] == '\n')
            {
                position.X = 0;
                position.Y -= font.LineHeight;
            }
            else
            {
                GetCharBounds(index, index, out Vector2 advance);
                position.X += advance.X;
            }

            index++;
        }

        // Also tests the position after the last character, so a point past the end can return
        // Length.
        UpdateClosest(ref pt, ref closest, ref bestDistanceX, ref bestDistanceY, ref position, end + 1);
        return closest;
    }

    private static void UpdateClosest(ref Vector2 point, ref int closest, ref double bestDistanceX, ref double bestDistanceY, ref Vector2 position, int index)
    {
        Vector2 delta = point - position;
        double distanceY = delta.Y * delta.Y;
        // A closer row always wins. Horizontal distance only breaks ties between characters on an
        // equally near row.
        if (distanceY < bestDistanceY)
        {
            bestDistanceY = distanceY;
            bestDistanceX = delta.X * delta.X;
            closest = index;
            return;
        }

        if (distanceY != bestDistanceY)
        {
            return;
        }

        double distanceX = delta.X * delta.X;
        if (distanceX < bestDistanceX)
        {
            bestDistanceX = distanceX;
            closest = index;
        }
    }
}
