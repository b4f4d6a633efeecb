/*
 * Wraps a native X-value series of longs behind the XValuesProvider base, so chart code can read
 * values as doubles and search for nearest indices. Each instance holds a HandleRef to the native
 * object, and the base receives an upcast pointer from NativeBindings. Each native call is
 * followed by a check of NativeBindings.ExceptionState, which turns a recorded native error into a
 * managed throw. When the wrapper owns the native memory, only Dispose deletes it.
 */
using System;
using System.Runtime.InteropServices;

internal partial class LongXValues : SciChart.Charting2D.Interop.XValuesProvider
{
    /// <summary>
    /// Native pointer as this class; a zero value means released, and every public method checks it
    /// first.
    /// </summary>
    private HandleRef swigCPtr;

    internal LongXValues(IntPtr cPtr, bool cMemoryOwn) : base(NativeBindings.LongXValues_SWIGUpcast(cPtr), cMemoryOwn)
    {
        // Wrapping with this keeps the managed object alive while native code holds the handle.
        swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef GetCPtr(LongXValues values)
    {
        // A null wrapper yields a zero handle instead of a NullReferenceException.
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
                    // The ownership flag is cleared before the native delete, and the handle is
                    // zeroed afterwards, so repeated Dispose calls delete nothing further.
                    swigCMemOwn = false;
                    NativeBindings.delete_LongXValues(swigCPtr);
                }

                swigCPtr = new HandleRef(null, IntPtr.Zero);
            }

            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Ownership is true, so the native object made from the array belongs to this wrapper and is
    /// freed in Dispose.
    /// </summary>
    public LongXValues(long[] values) : this(CreateNativeHandle(values), true)
    {
        if (NativeBindings.ExceptionState.HasPendingException)
        {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }

    public LongXValues() : this(NativeBindings.new_LongXValues(), true)
    {
        if (NativeBindings.ExceptionState.HasPendingException)
        {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }

    /// <summary>
    /// The result is a double, which holds integers exactly only up to 2^53; for example,
    /// 9007199254740993 has no exact double form.
    /// </summary>
    public override double GetDoubleValue(int index)
    {
        if (swigCPtr.Handle == IntPtr.Zero)
        {
            // A false ownership flag gives NullReferenceException; a flag still set gives
            // ObjectDisposedException.
            if (!swigCMemOwn)
            {
                throw new NullReferenceException();
            }

            throw new ObjectDisposedException(ResourceStrings.GetString(39853));
        }

        var result = NativeBindings.LongXValues_GetDoubleValue(swigCPtr, index);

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

            throw new ObjectDisposedException(ResourceStrings.GetString(39830));
        }

        var result = NativeBindings.LongXValues_FindNearestIndexBinarySearch(swigCPtr, startIndex, endIndex, valueToFind);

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

            throw new ObjectDisposedException(ResourceStrings.GetString(39827));
        }

        // The indices and size reach native code unchanged; an error shows up only through the
        // pending exception.
        var result = NativeBindings.LongXValues_FindNearestIndexBinarySearchInFifoData(swigCPtr, rawStartIndex, rawEndIndex, inputSize, valueToSearch);

        if (NativeBindings.ExceptionState.HasPendingException)
        {
            throw NativeBindings.ExceptionState.TakePendingException();
        }

        return result;
    }
}
