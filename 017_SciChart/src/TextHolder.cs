/// <summary>
/// Wraps a single string whose value can be replaced after construction.
/// </summary>
internal class TextHolder
{
    public string Text { get; set; }

    public TextHolder(string text)
    {
        Text = text;
    }
}
