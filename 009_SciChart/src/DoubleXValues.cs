/*
 * Wraps a native X-value series of doubles behind the XValuesProvider base, so chart code can read
 * values and search for nearest indices through managed calls. Each instance keeps its own
 * HandleRef to the native object, while the base receives an upcast pointer from NativeBindings.
 * Every call goes to a NativeBindings entry point and then checks NativeBindings.ExceptionState,
 * rethrowing any error the native side recorded. When the wrapper owns the native memory, Dispose
 * is the only path in this class that deletes it.
 */
using System;
using System.Runtime.InteropServices;

internal partial class DoubleXValues : SciChart.Charting2D.Interop.XValuesProvider
{
    /// <summary>
    /// Native pointer typed as this class, kept alongside the base's upcast pointer; a zero handle
    /// marks the wrapper as released.
    /// </summary>
    private HandleRef swigCPtr;

    internal DoubleXValues(IntPtr cPtr, bool cMemoryOwn) : base(NativeBindings.DoubleXValues_SWIGUpcast(cPtr), cMemoryOwn)
    {
        // Passing this as the HandleRef wrapper keeps the managed object reachable while a native
        // call is using the handle.
        swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef GetCPtr(DoubleXValues values)
    {
        // A null wrapper maps to a zero handle, so native code receives a null pointer and the
        // managed side does not throw.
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
                    // Ownership is cleared before the delete and the handle is zeroed after it, so
                    // a repeated Dispose skips the delete.
                    swigCMemOwn = false;
                    NativeBindings.delete_DoubleXValues(swigCPtr);
                }

                swigCPtr = new HandleRef(null, IntPtr.Zero);
            }

            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Ownership is passed as true, so Dispose deletes the native object built from the array; a
    /// construction error surfaces here.
    /// </summary>
    public DoubleXValues(double[] values) : this(CreateNativeHandle(values), true)
    {
        if (NativeBindings.ExceptionState.HasPendingException)
        {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }

    public DoubleXValues() : this(NativeBindings.new_DoubleXValues(), true)
    {
        if (NativeBindings.ExceptionState.HasPendingException)
        {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }

    public override double GetDoubleValue(int index)
    {
        // With a zero handle, a false ownership flag gives NullReferenceException and a true flag
        // gives ObjectDisposedException.
        if (swigCPtr.Handle == IntPtr.Zero)
        {
            if (!swigCMemOwn)
            {
                throw new NullReferenceException();
            }

            throw new ObjectDisposedException(ResourceStrings.GetString(39877));
        }

        // The index is forwarded without a managed bounds check; a native error is reported only
        // through the pending exception.
        var result = NativeBindings.DoubleXValues_GetDoubleValue(swigCPtr, index);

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

            throw new ObjectDisposedException(ResourceStrings.GetString(39886));
        }

        var result = NativeBindings.DoubleXValues_FindNearestIndexBinarySearch(swigCPtr, startIndex, endIndex, valueToFind);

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

            throw new ObjectDisposedException(ResourceStrings.GetString(39883));
        }

        var result = NativeBindings.DoubleXValues_FindNearestIndexBinarySearchInFifoData(swigCPtr, rawStartIndex, rawEndIndex, inputSize, valueToSearch);

        if (NativeBindings.ExceptionState.HasPendingException)
        {
            throw NativeBindings.ExceptionState.TakePendingException();
        }

        return result;
    }
}
