/// <summary>
/// Sizes as distinct bits 1, 2 and 4, with None as 0.
/// </summary>
internal enum SizeMode
{
    None = 0,
    Small = 1,
    Medium = 1 << 1,
    Large = 1 << 2
}
