/// <summary>
/// Holds one string, set through the Text property at construction and replaceable afterwards.
/// </summary>
class TextHolder
{
    string text;

    public string Text
    {
        get
        {
            return text;
        }

        set
        {
            text = value;
        }
    }

    public TextHolder(string value)
    {
        Text = value;
    }
}
