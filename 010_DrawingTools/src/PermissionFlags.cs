/*
 * Bit flags for access rights, with named combinations.
 */
using System;

[Flags]
internal enum PermissionFlags
{

    /// <summary>
    /// All equals 7: Read, Write and Execute only, not Append, Delete, Admin or Owner.
    /// </summary>
    All = Read | Write | Execute,
    None = 0,
    Read = 1,
    Write = 2,
    ReadWrite = Read | Write,
    Execute = 4,
    ReadExecute = Read | Execute,
    WriteExecute = Write | Execute,
    Append = 16,
    Delete = 32,
    Admin = 64,
    Owner = 128
}
