/// <summary>
/// Declares small internal enums and two structs that each hold a pair of ints; FlagSet mixes a
/// 3-bit field, whose values 0 to 7 fit under Mask, with separate single-bit flags 16, 32, 64 and
/// 128.
/// </summary>
[System.Flags]
internal enum FlagSet
{
    /// <summary>
    /// Flag1 to Flag6 are values of the low field, not separate bits, so they are read back with a
    /// mask. Example: Flag3 | Flag16 is 19, and 19 &amp; Mask gives 3.
    /// </summary>
    Mask = 7,
    None = 0,
    Flag1 = 1,
    Flag2 = 2,
    Flag3 = 3,
    Flag4 = 4,
    Flag5 = 5,
    Flag6 = 6,
    Flag16 = 16,
    Flag32 = 32,
    Flag64 = 64,
    Flag128 = 128,
}

internal enum ByteCode : byte
{
    Code0 = 0,
    Code1 = 1,
    Code2 = 2,
    Code3 = 3,
    Code4 = 4,
    Code5 = 5,
    Code6 = 6,
    Code7 = 7,
    Code8 = 8,
    Code9 = 9,
    Code10 = 10,
    Code11 = 11,
    Code12 = 12,
    Code13 = 13,
    Code14 = 14,
    Code15 = 15,
    Code16 = 16,
}

internal enum OptionBits
{
    Option0 = 0,
    Option1 = 1,
    Option2 = 2,
    Option4 = 4,
}

internal enum Level
{
    Level0 = 0,
    Level1 = 1,
    Level2 = 2,
    Level3 = 3,
    Level4 = 4,
}

internal struct IntPair
{
    public int First;
    public int Second;
}

internal struct IntRange
{
    public int Start;
    public int End;
}
