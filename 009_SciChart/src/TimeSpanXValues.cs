/*
 * Wraps a native TimeSpan X-values object behind the XValuesProvider members. Callers read points
 * as doubles and search for the nearest index to a double value. Every member requires a live
 * handle, forwards its arguments to a native function, and throws any error left in ExceptionState
 * before returning the native result. Disposal deletes the native object only when this wrapper
 * owns it, zeroes the handle, and always ends with the base Dispose.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal partial class TimeSpanXValues : XValuesProvider {
    /// <summary>
    /// Pointer to the native TimeSpan values, kept separate from the base-typed pointer; every call
    /// in this class uses it.
    /// </summary>
    private HandleRef swigCPtr;

    internal TimeSpanXValues(IntPtr cPtr, bool cMemoryOwn) : base(NativeBindings.TimeSpanXValues_SWIGUpcast(cPtr), cMemoryOwn) {
        // Binding the pointer to this wrapper through HandleRef keeps the wrapper alive until each
        // native call using it finishes.
        swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef GetHandle(TimeSpanXValues obj) {
        return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    protected override void Dispose(bool disposing) {
      lock(this) {
        // A zero handle means the native side is already released, so only the base Dispose runs
        // again.
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
              swigCMemOwn = false;
            NativeBindings.delete_TimeSpanXValues(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        // Runs inside the lock after the native delete, so the base releases its state only after
        // the derived object is gone.
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// The TimeSpan array becomes an owned native object; if creation reports an error, no wrapper
    /// reaches the caller.
    /// </summary>
    public TimeSpanXValues(TimeSpan[] values) : this(CreateNativeValues(values), true) {
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }

    public TimeSpanXValues() : this(NativeBindings.new_TimeSpanXValues(), true) {
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }

    public override double GetDoubleValue(int index) {
        if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) {
                throw new ObjectDisposedException(ResourceStrings.GetString(39693));
            }
            throw new NullReferenceException();
        }
        // The point comes back as a double, which is the form the native search methods compare
        // against.
        double ret = NativeBindings.TimeSpanXValues_GetDoubleValue(swigCPtr, index);
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
        return ret;
    }

    public override int FindNearestIndexBinarySearch(int startIndex, int endIndex, double valueToFind) {
        if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) {
                throw new ObjectDisposedException(ResourceStrings.GetString(39670));
            }
            throw new NullReferenceException();
        }
        // startIndex, endIndex and valueToFind pass through unchanged, and the nearest index is
        // computed natively.
        int ret = NativeBindings.TimeSpanXValues_FindNearestIndexBinarySearch(swigCPtr, startIndex, endIndex, valueToFind);
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
        return ret;
    }

    public override int FindNearestIndexBinarySearchInFifoData(int rawStartIndex, int rawEndIndex, int inputSize, double valueToSearch) {
        if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) {
                throw new ObjectDisposedException(ResourceStrings.GetString(39667));
            }
            throw new NullReferenceException();
        }
        // rawStartIndex, rawEndIndex and inputSize go to native code as given, and the result is
        // returned only if no native exception is pending.
        int ret = NativeBindings.TimeSpanXValues_FindNearestIndexBinarySearchInFifoData(swigCPtr, rawStartIndex, rawEndIndex, inputSize, valueToSearch);
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
        return ret;
    }
}
