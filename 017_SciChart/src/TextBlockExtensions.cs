/*
 * Fluent helpers that append inlines to a TextBlock and return it so calls can chain, plus a check
 * for existing inlines that accepts null.
 */
using System;
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Documents;

using SciChart.Core.Extensions;

internal static class TextBlockExtensions
{
    public static TextBlock AddRun(this TextBlock textBlock, string text)
    {
        // Null or empty text adds nothing.
        if (!string.IsNullOrEmpty(text))
        {
            textBlock.Inlines.Add(new Run(text));
        }

        return textBlock;
    }

    public static TextBlock AddLink(this TextBlock textBlock, string url, string text = null)
    {
        // Without text, the URL itself becomes the visible label.
        text = text.IsNullOrEmpty() ? url : text;

        // UriBuilder supplies the http scheme when the string has none.
        var hyperlink = new Hyperlink(new Run(text)) { NavigateUri = new UriBuilder(url).Uri};

        hyperlink.RequestNavigate += 
            (sender, args) =>
            {
                // Shell execution hands the address to the system's default handler, and Handled
                // stops further routing of the event.
                Process.Start(new ProcessStartInfo(args.Uri.AbsoluteUri) { UseShellExecute = true });
                args.Handled = true;
            };

        textBlock.Inlines.Add(hyperlink);

        return textBlock;
    }

    public static TextBlock AddLineBreak(this TextBlock textBlock)
    {
        textBlock.Inlines.Add(new LineBreak());
        return textBlock;
    }

    public static bool HasInlines(this TextBlock textBlock)
    {
        // A null TextBlock counts as having no inlines.
        if (textBlock == null)
        {
            return false;
        }

        return textBlock.Inlines.Count > 0;
    }
}
