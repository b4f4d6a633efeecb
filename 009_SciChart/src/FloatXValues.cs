/*
 * Wraps a native X-value series of floats behind the XValuesProvider base, exposing value reads
 * and nearest-index searches as managed calls. The instance keeps its own HandleRef to the native
 * object, while the base is built from an upcast pointer supplied by NativeBindings. After each
 * native call, NativeBindings.ExceptionState is checked, and any recorded error is rethrown as a
 * managed exception. A wrapper that owns its native memory must be disposed, because Dispose is
 * where this class deletes it.
 */
using System;
using System.Runtime.InteropServices;

internal partial class FloatXValues : SciChart.Charting2D.Interop.XValuesProvider
{
    /// <summary>
    /// Pointer to the native object as this class; zeroed by Dispose, which the other methods check
    /// before every native call.
    /// </summary>
    private HandleRef swigCPtr;

    internal FloatXValues(IntPtr cPtr, bool cMemoryOwn) : base(NativeBindings.FloatXValues_SWIGUpcast(cPtr), cMemoryOwn)
    {
        // The HandleRef ties the pointer to this wrapper, so the wrapper is not collected during a
        // native call.
        swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef GetCPtr(FloatXValues values)
    {
        // Null maps to a zero handle rather than throwing, so callers can pass an absent wrapper
        // to native code.
        return values == null ? new HandleRef(null, IntPtr.Zero) : values.swigCPtr;
    }

    protected override void Dispose(bool disposing)
    {
        lock (this)
        {
            if (swigCPtr.Handle != IntPtr.Zero)
            {
                if (swigCMemOwn)
                {
                    // Clearing ownership first, then zeroing the handle, means a second Dispose
                    // neither deletes nor touches the native object.
                    swigCMemOwn = false;
                    NativeBindings.delete_FloatXValues(swigCPtr);
                }

                swigCPtr = new HandleRef(null, IntPtr.Zero);
            }

            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Created with ownership true, so the native object built from the array is deleted in
    /// Dispose.
    /// </summary>
    public FloatXValues(float[] values) : this(CreateNativeHandle(values), true)
    {
        if (NativeBindings.ExceptionState.HasPendingException)
        {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }

    public FloatXValues() : this(NativeBindings.new_FloatXValues(), true)
    {
        if (NativeBindings.ExceptionState.HasPendingException)
        {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }

    /// <summary>
    /// Values come back as double; a float widens to double exactly, so no precision is lost in the
    /// result type.
    /// </summary>
    public override double GetDoubleValue(int index)
    {
        if (swigCPtr.Handle == IntPtr.Zero)
        {
            // Zero handle plus false ownership throws NullReferenceException; zero handle with
            // ownership still set throws ObjectDisposedException.
            if (!swigCMemOwn)
            {
                throw new NullReferenceException();
            }

            throw new ObjectDisposedException(ResourceStrings.GetString(39857));
        }

        var result = NativeBindings.FloatXValues_GetDoubleValue(swigCPtr, index);

        if (NativeBindings.ExceptionState.HasPendingException)
        {
            throw NativeBindings.ExceptionState.TakePendingException();
        }

        return result;
    }

    public override int FindNearestIndexBinarySearch(int startIndex, int endIndex, double valueToFind)
    {
        if (swigCPtr.Handle == IntPtr.Zero)
        {
            if (!swigCMemOwn)
            {
                throw new NullReferenceException();
            }

            throw new ObjectDisposedException(ResourceStrings.GetString(39866));
        }

        var result = NativeBindings.FloatXValues_FindNearestIndexBinarySearch(swigCPtr, startIndex, endIndex, valueToFind);

        if (NativeBindings.ExceptionState.HasPendingException)
        {
            throw NativeBindings.ExceptionState.TakePendingException();
        }

        return result;
    }

    public override int FindNearestIndexBinarySearchInFifoData(int rawStartIndex, int rawEndIndex, int inputSize,
        double valueToSearch)
    {
        if (swigCPtr.Handle == IntPtr.Zero)
        {
            if (!swigCMemOwn)
            {
                throw new NullReferenceException();
            }

            throw new ObjectDisposedException(ResourceStrings.GetString(39847));
        }

        // All four arguments go to native code unchanged, with no managed range validation.
        var result = NativeBindings.FloatXValues_FindNearestIndexBinarySearchInFifoData(swigCPtr, rawStartIndex, rawEndIndex, inputSize, valueToSearch);

        if (NativeBindings.ExceptionState.HasPendingException)
        {
            throw NativeBindings.ExceptionState.TakePendingException();
        }

        return result;
    }
}
