/// <summary>
/// Its single member AllBits is 1073741823, which equals 2^30 - 1, so the low thirty bits are set.
/// </summary>
internal enum ChannelMask
{
    AllBits = 1073741823,
}
