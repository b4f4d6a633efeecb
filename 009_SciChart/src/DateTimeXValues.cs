/*
 * Wraps a native DateTime X-values object and presents it through the XValuesProvider members.
 * Callers can read a point as a double or search for the nearest index to a double value. Each
 * call needs a live handle, delegates to a matching native function, and converts any error
 * recorded in ExceptionState into a managed throw before returning. The wrapper deletes the native
 * object on Dispose only if it owns it, and always calls the base Dispose afterwards.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal partial class DateTimeXValues : XValuesProvider {
    /// <summary>
    /// Typed native pointer used for every call in this class; it is separate from the base-typed
    /// pointer held by XValuesProvider.
    /// </summary>
    private HandleRef swigCPtr;

    internal DateTimeXValues(IntPtr cPtr, bool cMemoryOwn) : base(NativeBindings.DateTimeXValues_SWIGUpcast(cPtr), cMemoryOwn) {
        // HandleRef ties the pointer to this wrapper, so the wrapper stays reachable until each
        // native call that uses it returns.
        swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef GetHandle(DateTimeXValues obj) {
        return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    protected override void Dispose(bool disposing) {
      // The lock makes the check, delete and reset happen as one step when Dispose runs on two
      // threads.
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
              swigCMemOwn = false;
            NativeBindings.delete_DateTimeXValues(swigCPtr);
          }
          // Zeroing the handle makes later calls fail fast in their handle checks instead of
          // touching freed memory.
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// The native object is built from the DateTime array before the pending-exception check; if
    /// that check throws, no wrapper reaches the caller.
    /// </summary>
    public DateTimeXValues(DateTime[] values) : this(CreateNativeValues(values), true) {
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }

    public DateTimeXValues() : this(NativeBindings.new_DateTimeXValues(), true) {
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }

    public override double GetDoubleValue(int index) {
        if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) {
                throw new ObjectDisposedException(ResourceStrings.GetString(39673));
            }
            throw new NullReferenceException();
        }
        // Comparisons on the native side use the double value returned here, not a DateTime.
        double ret = NativeBindings.DateTimeXValues_GetDoubleValue(swigCPtr, index);
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
        return ret;
    }

    public override int FindNearestIndexBinarySearch(int startIndex, int endIndex, double valueToFind) {
        if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) {
                throw new ObjectDisposedException(ResourceStrings.GetString(39650));
            }
            throw new NullReferenceException();
        }
        // startIndex, endIndex and valueToFind are forwarded as given; the index comes back from
        // native code.
        int ret = NativeBindings.DateTimeXValues_FindNearestIndexBinarySearch(swigCPtr, startIndex, endIndex, valueToFind);
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
        return ret;
    }

    public override int FindNearestIndexBinarySearchInFifoData(int rawStartIndex, int rawEndIndex, int inputSize, double valueToSearch) {
        if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) {
                throw new ObjectDisposedException(ResourceStrings.GetString(39663));
            }
            throw new NullReferenceException();
        }
        int ret = NativeBindings.DateTimeXValues_FindNearestIndexBinarySearchInFifoData(swigCPtr, rawStartIndex, rawEndIndex, inputSize, valueToSearch);
        // The native call signals failure through ExceptionState, so ret is discarded when an
        // exception is pending.
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
        return ret;
    }
}
