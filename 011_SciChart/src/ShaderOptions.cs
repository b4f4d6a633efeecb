/*
 * The low three bits (Mask 0x7) hold an option number from 0 to 6, and the higher bits are
 * independent flags.
 */
using System;

[Flags]
internal enum ShaderOptions
{
    Mask = 0x7,
    None = 0x0,
    Option1 = 0x1,
    Option2 = 0x2,
    Option3 = 0x3,
    Option4 = 0x4,
    Option5 = 0x5,
    Option6 = 0x6,
    Compiled = 0x10,
    Emitted = 0x20,
    Pinned = 0x40,
    Uncached = 0x80
}
