/// <summary>
/// Seventeen byte-sized values, Format0 through Format16, numbered 0 to 16 in order.
/// </summary>
internal enum ColorFormat : byte
{
    Format0,
    Format1,
    Format2,
    Format3,
    Format4,
    Format5,
    Format6,
    Format7,
    Format8,
    Format9,
    Format10,
    Format11,
    Format12,
    Format13,
    Format14,
    Format15,
    Format16
}
