/*
 * Sizes and lays out text one character at a time. MeasureText sums per-character TextBlock
 * measurements, while CreateTextLayout turns each character into a sprite, reusing ones from a
 * caller-supplied dictionary, and splits them into rows. Both skip WindowsNewLine characters and
 * break rows on AppleNewLine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SciChart.Core.Extensions;
using SciChart.Drawing.Common;

internal class TextMeasurer : TextMeasurerBase
{
    // DO NOT TRANSLATE THIS!
    private static readonly char[] WindowsNewLine = new[] { '\r', '\0', '\f', '\b' };
    private static readonly char AppleNewLine = '\n';
    /// <summary>
    /// Caller-owned, so sprites added or removed here are seen by every holder of the dictionary.
    /// </summary>
    private readonly Dictionary<FontCacheKey, ISprite2D> _fontsCache;
    private readonly IRenderContext2D _renderContext;
    // we cache the textblock to not recreate it on every measurement
    private TextBlock _textBlock = new TextBlock();

    public TextMeasurer(Dictionary<FontCacheKey, ISprite2D> fontsCache, IRenderContext2D renderContext)
    {
        _fontsCache = fontsCache;
        _renderContext = renderContext;
    }

    /// <summary>
    /// Widths and heights are rounded up per character; the widest line wins and height is the
    /// tallest character times the line count. Two lines of two 7.3 by 12.2 glyphs give 16 by 26;
    /// empty text gives 0 by 0.
    /// </summary>
    public Size MeasureText(string labelText, float fontSize, FontFamily fontFamily, FontWeight fontWeight, FontStyle fontStyle)
    {
        _textBlock.FontSize = fontSize;
        _textBlock.FontFamily = fontFamily;
        _textBlock.FontWeight = fontWeight;
        _textBlock.FontStyle = fontStyle;

        // One line even without breaks; a trailing break adds another line of height.
        int lines = 1;
        double currentLineTotalWidth = 0;
        double totalWidth = 0;
        double maxLineHeight = 0;
        for (int i = 0; i < labelText.Length; i++)
        {
            char character = labelText[i];
            if (WindowsNewLine.Contains(character))
            {
                continue;
            }
            if (character == AppleNewLine)
            {
                lines++;
                totalWidth = Math.Max(totalWidth, currentLineTotalWidth);
                currentLineTotalWidth = 0;
                continue;
            }

            _textBlock.Text = character.ToString();
            _textBlock.MeasureArrange();

            currentLineTotalWidth += (int) Math.Ceiling(_textBlock.DesiredSize.Width);
            maxLineHeight = Math.Max(maxLineHeight, (int) Math.Ceiling(_textBlock.DesiredSize.Height));
        }

        // Folds in the last line, which no break follows.
        totalWidth = Math.Max(totalWidth, currentLineTotalWidth);

        return new Size(totalWidth, maxLineHeight * lines);
    }

    public TextLayoutBase CreateTextLayout(string labelText, System.Windows.Media.Color foreColor, float fontSize, FontFamily fontFamily, FontWeight fontWeight, FontStyle fontStyle)
    {
        var foreColorBrush = new SolidColorBrush(foreColor);
        List<IReadOnlyList<ISprite2D>> charactersSprites = new List<IReadOnlyList<ISprite2D>>();
        List<ISprite2D> currentLineCharSprites = new List<ISprite2D>();
        double currentLineTotalWidth = 0;
        double totalWidth = 0;
        double maxLineHeight = 0;
        for (int i = 0; i < labelText.Length; i++)
        {
            char character = labelText[i];
            if (WindowsNewLine.Contains(character))
            {
                continue;
            }
            if (character == AppleNewLine)
            {
                charactersSprites.Add(currentLineCharSprites);
                currentLineCharSprites = new List<ISprite2D>();
                totalWidth = Math.Max(totalWidth, currentLineTotalWidth);
                currentLineTotalWidth = 0;
                continue;
            }
            // A sprite is reused only for an identical character, color, size, family, weight and
            // style.
            var key = new FontCacheKey
            {
                Character = character,
                ForeColor = foreColor,
                FontSize = fontSize,
                FontFamily = fontFamily.Source,
                FontWeight = fontWeight,
                FontStyle = fontStyle
            };

            bool isCached = _fontsCache.TryGetValue(key, out ISprite2D charSprite);
            // A cached sprite the render context cannot use is evicted, disposed and rebuilt
            // below.
            if (isCached && !_renderContext.IsCompatibleType<ISprite2D>(charSprite))
            {
                _fontsCache.Remove(key);
                charSprite.SafeDispose();
                isCached = false;
            }

            if (!isCached)
            {
                TextBlock tb = new TextBlock
                {
                    Text = character.ToString(),
                    Foreground = foreColorBrush,
                    FontSize = fontSize,
                    FontFamily = fontFamily,
                    FontWeight = fontWeight,
                    FontStyle = fontStyle
                };

                charSprite = _renderContext.CreateSprite(tb);
                // The key is absent here, never cached or just removed, so Add meets no duplicate.
                _fontsCache.Add(key, charSprite);
            }

            currentLineCharSprites.Add(charSprite);
            // Sprite sizes are summed unrounded, unlike MeasureText.
            currentLineTotalWidth += charSprite.Width;
            maxLineHeight = Math.Max(maxLineHeight, charSprite.Height);
        }
        // Always added, so empty text yields one empty row of zero size.
        charactersSprites.Add(currentLineCharSprites);
        totalWidth = Math.Max(totalWidth, currentLineTotalWidth);
        double lineHeight = maxLineHeight;
        // Each row counts as the tallest sprite; three rows with a tallest of 14 give 42.
        double totalHeight = maxLineHeight * charactersSprites.Count;

        return new TextLayout(charactersSprites, totalWidth, totalHeight, lineHeight);
    }
}
