/*
 * Wraps a native X-value provider that has no array constructor and is configured through
 * SetRange, exposing value reads and nearest-index searches to chart code. The instance keeps its
 * own HandleRef to the native object, while the base gets an upcast pointer from NativeBindings.
 * Every call is forwarded to NativeBindings, and any error recorded in
 * NativeBindings.ExceptionState is rethrown afterwards. The parameterless constructor takes
 * ownership, so Dispose deletes the native object.
 */
using System;
using System.Runtime.InteropServices;

internal class RangeXValues : SciChart.Charting2D.Interop.XValuesProvider
{
    /// <summary>
    /// Pointer to the native object as this class; Dispose sets it to zero, and each method checks
    /// it before calling native code.
    /// </summary>
    private HandleRef swigCPtr;

    internal RangeXValues(IntPtr cPtr, bool cMemoryOwn) : base(NativeBindings.RangeXValues_SWIGUpcast(cPtr), cMemoryOwn)
    {
        // The HandleRef links the pointer to this wrapper, so the wrapper stays reachable during a
        // native call.
        swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef GetCPtr(RangeXValues values)
    {
        // Null becomes a zero handle, letting native code receive a null pointer instead of the
        // managed side throwing.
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
                    // Ownership is cleared before deletion and the handle zeroed after, so a later
                    // Dispose skips both steps.
                    swigCMemOwn = false;
                    NativeBindings.delete_RangeXValues(swigCPtr);
                }

                swigCPtr = new HandleRef(null, IntPtr.Zero);
            }

            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The native object is created empty here; SetRange supplies its bounds.
    /// </summary>
    public RangeXValues() : this(NativeBindings.new_RangeXValues(), true)
    {
        if (NativeBindings.ExceptionState.HasPendingException)
        {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }

    /// <summary>
    /// Both bounds are forwarded unchanged; the managed side does not check that min is at most
    /// max.
    /// </summary>
    public void SetRange(double min, double max)
    {
        if (swigCPtr.Handle == IntPtr.Zero)
        {
            // With a zero handle, a false ownership flag gives NullReferenceException and a true
            // flag gives ObjectDisposedException.
            if (!swigCMemOwn)
            {
                throw new NullReferenceException();
            }

            throw new ObjectDisposedException(ResourceStrings.GetString(39920));
        }

        NativeBindings.RangeXValues_SetRange(swigCPtr, min, max);

        if (NativeBindings.ExceptionState.HasPendingException)
        {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }

    public override double GetDoubleValue(int index)
    {
        if (swigCPtr.Handle == IntPtr.Zero)
        {
            if (!swigCMemOwn)
            {
                throw new NullReferenceException();
            }

            throw new ObjectDisposedException(ResourceStrings.GetString(39933));
        }

        // The index is passed without a managed bounds check; only a pending native exception
        // reports a problem.
        var result = NativeBindings.RangeXValues_GetDoubleValue(swigCPtr, index);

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

            throw new ObjectDisposedException(ResourceStrings.GetString(39910));
        }

        var result = NativeBindings.RangeXValues_FindNearestIndexBinarySearch(swigCPtr, startIndex, endIndex, valueToFind);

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

            throw new ObjectDisposedException(ResourceStrings.GetString(39907));
        }

        // Raw indices and the input size reach native code as given, with no managed validation.
        var result = NativeBindings.RangeXValues_FindNearestIndexBinarySearchInFifoData(swigCPtr, rawStartIndex, rawEndIndex, inputSize, valueToSearch);

        if (NativeBindings.ExceptionState.HasPendingException)
        {
            throw NativeBindings.ExceptionState.TakePendingException();
        }

        return result;
    }
}
