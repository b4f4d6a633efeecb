/// <summary>
/// Two-member enum whose values start at 1, so 0 names neither.
/// </summary>
internal enum ChannelKind
{
    Primary = 1,
    Secondary = 2
}
