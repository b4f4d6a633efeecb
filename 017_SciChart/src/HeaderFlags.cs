/*
 * The low three bits (TypeMask 7) hold a style code from 0 to 6, and the flags from 16 up lie
 * above that mask.
 */
using System;

[Flags]
internal enum HeaderFlags
{
    TypeMask = 7,
    None = 0,
    Solid = 1,
    Dashed = 2,
    Dotted = 3,
    DashDot = 4,
    Custom = 5,
    Stippled = 6,
    Visible = 16,
    Locked = 32,
    Selected = 64,
    Hidden = 128,
}
