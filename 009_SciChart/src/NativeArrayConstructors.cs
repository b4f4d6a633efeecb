/*
 * Gives each native wrapper class a static factory that turns a managed array into a new native
 * object. The array is fixed, its address goes to a generated binding in NativeBindings or
 * NativeMethods, and the returned pointer goes back to the caller. Most factories pass
 * values.Length as the item count, while the palette, sprite, brush and range ones take their
 * sizes otherwise. Where values.Length is read, a null array throws NullReferenceException before
 * the native call, and an empty one passes a null pointer with length 0.
 */
using System;
using SciChart.Charting2D.Interop;

// The constructors of the native wrappers that take managed arrays: each helper pins the array for
// the length of the native call that copies it, and returns the new native object's pointer.

internal partial class ByteXValues
{
    private static unsafe IntPtr CreateNativeValues(byte[] values)
    {
        fixed (byte* pinned = values)
        {
            // values.Length counts elements, not bytes.
            return NativeBindings.new_ByteXValues__SWIG_1((IntPtr)pinned, values.Length);
        }
    }
}

internal partial class DateTimeXValues
{
    private static unsafe IntPtr CreateNativeValues(DateTime[] values)
    {
        fixed (DateTime* pinned = values)
        {
            return NativeBindings.new_DateTimeXValues__SWIG_1((IntPtr)pinned, values.Length);
        }
    }
}

internal partial class SByteXValues
{
    private static unsafe IntPtr CreateNativeValues(sbyte[] values)
    {
        fixed (sbyte* pinned = values)
        {
            return NativeBindings.new_SByteXValues__SWIG_1((IntPtr)pinned, values.Length);
        }
    }
}

internal partial class TimeSpanXValues
{
    private static unsafe IntPtr CreateNativeValues(TimeSpan[] values)
    {
        fixed (TimeSpan* pinned = values)
        {
            return NativeBindings.new_TimeSpanXValues__SWIG_1((IntPtr)pinned, values.Length);
        }
    }
}

internal partial class DoubleXValues
{
    /// <summary>
    /// The double, float and long factories follow the same pattern under the name
    /// CreateNativeHandle.
    /// </summary>
    private static unsafe IntPtr CreateNativeHandle(double[] values)
    {
        fixed (double* pinned = values)
        {
            return NativeBindings.new_DoubleXValues__SWIG_1((IntPtr)pinned, values.Length);
        }
    }
}

internal partial class FloatXValues
{
    private static unsafe IntPtr CreateNativeHandle(float[] values)
    {
        fixed (float* pinned = values)
        {
            return NativeBindings.new_FloatXValues__SWIG_1((IntPtr)pinned, values.Length);
        }
    }
}

internal partial class LongXValues
{
    private static unsafe IntPtr CreateNativeHandle(long[] values)
    {
        fixed (long* pinned = values)
        {
            return NativeBindings.new_LongXValues__SWIG_1((IntPtr)pinned, values.Length);
        }
    }
}

internal partial class Int16XValues
{
    private static unsafe IntPtr CreateNative(short[] values)
    {
        fixed (short* pinned = values)
        {
            // The integer wrappers call the provider bindings with the same pointer-and-length
            // pair as the XValues ones.
            return NativeBindings.new_shortXValuesProvider__SWIG_0((IntPtr)pinned, values.Length);
        }
    }
}

internal partial class Int32XValues
{
    private static unsafe IntPtr CreateNative(int[] values)
    {
        fixed (int* pinned = values)
        {
            return NativeBindings.new_intXValuesProvider__SWIG_0((IntPtr)pinned, values.Length);
        }
    }
}

internal partial class Int64XValues
{
    private static unsafe IntPtr CreateNative(ulong[] values)
    {
        fixed (ulong* pinned = values)
        {
            return NativeBindings.new_ulongXValuesProvider__SWIG_0((IntPtr)pinned, values.Length);
        }
    }
}

internal partial class UInt16XValues
{
    private static unsafe IntPtr CreateNative(ushort[] values)
    {
        fixed (ushort* pinned = values)
        {
            return NativeBindings.new_ushortXValuesProvider__SWIG_0((IntPtr)pinned, values.Length);
        }
    }
}

internal partial class UInt32XValues
{
    private static unsafe IntPtr CreateNative(uint[] values)
    {
        fixed (uint* pinned = values)
        {
            return NativeBindings.new_uintXValuesProvider__SWIG_0((IntPtr)pinned, values.Length);
        }
    }
}

internal partial class NativeHandleOwner
{
    private static unsafe IntPtr CreateFromValues(double[] values)
    {
        fixed (double* pinned = values)
        {
            // Pins a double array like the DoubleXValues factory, but calls the ManagedHandle
            // binding.
            return NativeBindings.new_ManagedHandle__SWIG_1((IntPtr)pinned, values.Length);
        }
    }
}

internal partial class NativeRange
{
    private static unsafe IntPtr CreateNativeRange(double[] stdDev, double[] calcStdDev)
    {
        // Two fixed statements pin both arrays for the same call.
        fixed (double* stdDevPinned = stdDev)
        fixed (double* calcStdDevPinned = calcStdDev)
        {
            // Only stdDev.Length is passed, so calcStdDev must hold at least that many items.
            return NativeBindings.new_NativeRange__SWIG_1((IntPtr)stdDevPinned, (IntPtr)calcStdDevPinned, stdDev.Length);
        }
    }
}

namespace SciChart.Charting2D.Interop
{
    public partial class BRATETORPalette
    {
        /// <summary>
        /// The two overloads differ only in passing a texture format, cast to its int value.
        /// </summary>
        private static unsafe IntPtr CreatePalette(uint[] colors, uint colorCount, eSELLAVEXTextureFormat format)
        {
            fixed (uint* pinned = colors)
            {
                // colorCount is passed instead of the array length, so it must not exceed
                // colors.Length; a null colors array goes through as a null pointer with no error
                // here.
                return NativeMethods.new_BRATETORPalette__SWIG_1((IntPtr)pinned, colorCount, (int)format);
            }
        }

        private static unsafe IntPtr CreatePalette(uint[] colors, uint colorCount)
        {
            fixed (uint* pinned = colors)
            {
                return NativeMethods.new_BRATETORPalette__SWIG_2((IntPtr)pinned, colorCount);
            }
        }
    }

    public partial class BRATETORSprite
    {
        /// <summary>
        /// No array length is passed, only width and height, so textureData must be as large as
        /// those sizes need on the native side.
        /// </summary>
        private static unsafe IntPtr CreateNativeSprite(uint[] textureData, uint width, uint height, SELLAVEXVector4 uvRect, eSELLAVEXTextureFormat format)
        {
            fixed (uint* pinned = textureData)
            {
                // SELLAVEXVector4.GetCPtr supplies the native pointer of uvRect for the call.
                return NativeMethods.new_BRATETORSprite__SWIG_1((IntPtr)pinned, width, height, SELLAVEXVector4.GetCPtr(uvRect), (int)format);
            }
        }

        private static unsafe IntPtr CreateNativeSprite(uint[] textureData, uint width, uint height, SELLAVEXVector4 uvRect)
        {
            fixed (uint* pinned = textureData)
            {
                // This is the same call without a format, through the second sprite binding.
                return NativeMethods.new_BRATETORSprite__SWIG_2((IntPtr)pinned, width, height, SELLAVEXVector4.GetCPtr(uvRect));
            }
        }
    }

    public partial class BRATETORTextureBrush
    {
        /// <summary>
        /// The mapping mode and format are enums cast to int for the binding, and opacity goes
        /// through as a float.
        /// </summary>
        private static unsafe IntPtr CreateNativeBrush(uint[] textureData, uint width, uint height, eBRATETORBrushMappingMode mappingMode, float opacity, eSELLAVEXTextureFormat format)
        {
            fixed (uint* pinned = textureData)
            {
                return NativeMethods.new_BRATETORTextureBrush__SWIG_3((IntPtr)pinned, width, height, (int)mappingMode, opacity, (int)format);
            }
        }

        /// <summary>
        /// As with the palette and the sprite, the overload without a format calls a separate
        /// binding.
        /// </summary>
        private static unsafe IntPtr CreateNativeBrush(uint[] textureData, uint width, uint height, eBRATETORBrushMappingMode mappingMode, float opacity)
        {
            fixed (uint* pinned = textureData)
            {
                return NativeMethods.new_BRATETORTextureBrush__SWIG_4((IntPtr)pinned, width, height, (int)mappingMode, opacity);
            }
        }
    }
}
