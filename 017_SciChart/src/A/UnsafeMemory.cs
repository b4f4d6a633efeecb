/*
 * Thin wrappers over the C runtime's memcpy and memset, imported from msvcrt.dll with the cdecl
 * convention, for raw copies and fills on unmanaged or pinned memory. Nothing checks lengths or
 * bounds, so callers must pass pointers that cover the whole range.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;

namespace A
{
    internal static class UnsafeMemory
    {
        [TargetedPatchingOptOut("Internal method only, inlined across NGen boundaries for performance reasons")]
        internal unsafe static void Copy(byte* source, int sourceOffset, byte* destination, int destinationOffset, int count)
        {
            // Offsets are in bytes and move both pointers before count bytes are copied; as with
            // memcpy, the two ranges must not overlap.
            source += sourceOffset;
            destination += destinationOffset;
            byte* _ = UnsafeMemory.Memcpy(destination, source, count);
        }

        [TargetedPatchingOptOut("Internal method only, inlined across NGen boundaries for performance reasons")]
        internal unsafe static void Copy(int* source, int* destination, int count)
        {
            // count is in ints, so count * 4 bytes are copied.
            byte* _ = UnsafeMemory.Memcpy((byte*)destination, (byte*)source, count * 4);
        }

        [TargetedPatchingOptOut("Internal method only, inlined across NGen boundaries for performance reasons")]
        internal static void Fill(IntPtr destination, int value, int count)
        {
            // Fills count bytes at destination; memset stores value converted to an unsigned char
            // in each byte.
            UnsafeMemory.Memset(destination, value, count);
        }

        [DllImport("msvcrt.dll", EntryPoint = "memcpy", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern byte* Memcpy(byte* destination, byte* source, int count);

        [DllImport("msvcrt.dll", EntryPoint = "memset", CallingConvention = CallingConvention.Cdecl)]
        private static extern void Memset(IntPtr destination, int value, int count);
    }
}
