/*
 * Lets chart code read a native array of ulong X values as doubles and search it for the index
 * nearest to a value. swigCPtr holds the typed pointer used for every call, while the base class
 * keeps an upcast pointer to the same object. Calls made after Dispose throw before they touch
 * native memory. Each native call is followed by a check that rethrows any error the native code
 * recorded.
 */
using global::System;
using global::System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal partial class Int64XValues : XValuesProvider {
    private HandleRef swigCPtr;

    internal Int64XValues(IntPtr cPtr, bool cMemoryOwn) : base(NativeBindings.ulongXValuesProvider_SWIGUpcast(cPtr), cMemoryOwn) {
        // HandleRef ties the pointer to this wrapper, keeping it reachable during each native call
        // so its finalizer cannot free the object mid-call.
        swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef GetHandle(Int64XValues obj) {
        return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    protected override void Dispose(bool disposing) {
        lock(this) {
            if (swigCPtr.Handle != IntPtr.Zero) {
                if (swigCMemOwn) {
                    swigCMemOwn = false;
                    NativeBindings.delete_ulongXValuesProvider(swigCPtr);
                }
                swigCPtr = new HandleRef(null, IntPtr.Zero);
            }
            // base.Dispose runs even when the handle was already zero, so the base can release its
            // own state on every call.
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The pointer from CreateNative is taken as owned (true). A failure during native creation is
    /// thrown here instead of staying pending for a later call.
    /// </summary>
    public Int64XValues(ulong[] xValues) : this(CreateNative(xValues), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    }

    public Int64XValues() : this(NativeBindings.new_ulongXValuesProvider__SWIG_1(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    }

    public override double GetDoubleValue(int index) {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39833));
      if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
      double ret = NativeBindings.ulongXValuesProvider_GetDoubleValue(swigCPtr, index);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }

    public override int FindNearestIndexBinarySearch(int startIndex, int endIndex, double valueToFind) {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39810));
      if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
      int ret = NativeBindings.ulongXValuesProvider_FindNearestIndexBinarySearch(swigCPtr, startIndex, endIndex, valueToFind);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }

    public override int FindNearestIndexBinarySearchInFifoData(int rawStartIndex, int rawEndIndex, int inputSize, double valueToSearch) {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39823));
      if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
      // All four arguments pass through unchanged; no index arithmetic is done here.
      int ret = NativeBindings.ulongXValuesProvider_FindNearestIndexBinarySearchInFifoData(swigCPtr, rawStartIndex, rawEndIndex, inputSize, valueToSearch);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }

}
