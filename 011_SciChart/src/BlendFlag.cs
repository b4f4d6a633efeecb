/// <summary>
/// Two values that are distinct powers of two, 1 and 2.
/// </summary>
internal enum BlendFlag
{
    Enabled = 1,
    Selected = 2
}
