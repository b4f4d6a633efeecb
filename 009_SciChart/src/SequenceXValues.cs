/*
 * Wraps a native X-value provider that is configured through SetSequenceRange from a start, a
 * step, a start index and a count, instead of from an array. Chart code reads values and searches
 * nearest indices through the XValuesProvider base. The instance keeps its own HandleRef to the
 * native object, and the base holds an upcast pointer from NativeBindings. Every method forwards
 * to NativeBindings and then rethrows any error left in NativeBindings.ExceptionState. The public
 * constructor takes ownership, so the native object is deleted only in Dispose.
 */
using System;
using System.Runtime.InteropServices;

internal class SequenceXValues : SciChart.Charting2D.Interop.XValuesProvider
{
    /// <summary>
    /// Native pointer as this class; zero after Dispose, and every public method tests it before
    /// use.
    /// </summary>
    private HandleRef swigCPtr;

    internal SequenceXValues(IntPtr cPtr, bool cMemoryOwn) : base(NativeBindings.SequenceXValues_SWIGUpcast(cPtr), cMemoryOwn)
    {
        // Wrapping with this keeps the managed object reachable while native code uses the handle.
        swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef GetCPtr(SequenceXValues values)
    {
        // A null wrapper is turned into a zero handle instead of causing a NullReferenceException.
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
                    // Ownership is dropped before the delete and the handle zeroed after it, so
                    // calling Dispose twice deletes once.
                    swigCMemOwn = false;
                    NativeBindings.delete_SequenceXValues(swigCPtr);
                }

                swigCPtr = new HandleRef(null, IntPtr.Zero);
            }

            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Creates an unconfigured native object owned by this wrapper; SetSequenceRange defines its
    /// values.
    /// </summary>
    public SequenceXValues() : this(NativeBindings.new_SequenceXValues(), true)
    {
        if (NativeBindings.ExceptionState.HasPendingException)
        {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }

    /// <summary>
    /// All four arguments go to native code unchanged; the managed side checks neither step nor
    /// count.
    /// </summary>
    public void SetSequenceRange(double start, double step, int startIndex, int count)
    {
        if (swigCPtr.Handle == IntPtr.Zero)
        {
            // A zero handle with ownership false throws NullReferenceException; with ownership
            // true it throws ObjectDisposedException.
            if (!swigCMemOwn)
            {
                throw new NullReferenceException();
            }

            throw new ObjectDisposedException(ResourceStrings.GetString(39916));
        }

        NativeBindings.SequenceXValues_SetSequenceRange(swigCPtr, start, step, startIndex, count);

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

            throw new ObjectDisposedException(ResourceStrings.GetString(39913));
        }

        // No managed bounds check is made on the index; a native error is reported only through
        // the pending exception.
        var result = NativeBindings.SequenceXValues_GetDoubleValue(swigCPtr, index);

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

            throw new ObjectDisposedException(ResourceStrings.GetString(39890));
        }

        var result = NativeBindings.SequenceXValues_FindNearestIndexBinarySearch(swigCPtr, startIndex, endIndex, valueToFind);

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

            throw new ObjectDisposedException(ResourceStrings.GetString(39903));
        }

        // The indices and size are forwarded unchanged, and any native error is rethrown below.
        var result = NativeBindings.SequenceXValues_FindNearestIndexBinarySearchInFifoData(swigCPtr, rawStartIndex, rawEndIndex, inputSize, valueToSearch);

        if (NativeBindings.ExceptionState.HasPendingException)
        {
            throw NativeBindings.ExceptionState.TakePendingException();
        }

        return result;
    }
}
