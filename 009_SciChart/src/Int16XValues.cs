/*
 * Wraps a native provider of short X values so chart code can read them as doubles and run
 * nearest-index searches on them. The wrapper keeps its own typed pointer in swigCPtr, while the
 * base gets an upcast pointer to the same object. Both public constructors mark the native object
 * as owned, so Dispose deletes it. Every query checks the handle, calls native code, then rethrows
 * any exception the native side left pending.
 */
using global::System;
using global::System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal partial class Int16XValues : XValuesProvider {
    /// <summary>
    /// Typed pointer to the native object. HandleRef keeps this wrapper reachable for the length of
    /// a native call, so its finalizer cannot free the object mid-call.
    /// </summary>
    private HandleRef swigCPtr;

    internal Int16XValues(IntPtr cPtr, bool cMemoryOwn) : base(NativeBindings.shortXValuesProvider_SWIGUpcast(cPtr), cMemoryOwn) {
        swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef GetHandle(Int16XValues obj) {
        return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    protected override void Dispose(bool disposing) {
        // The lock stops two Dispose calls from both passing the nonzero check and deleting the
        // native object twice.
        lock(this) {
            if (swigCPtr.Handle != IntPtr.Zero) {
                if (swigCMemOwn) {
                    swigCMemOwn = false;
                    NativeBindings.delete_shortXValuesProvider(swigCPtr);
                }
                swigCPtr = new HandleRef(null, IntPtr.Zero);
            }
            base.Dispose(disposing);
        }
    }

    public Int16XValues(short[] xValues) : this(CreateNative(xValues), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    }

    public Int16XValues() : this(NativeBindings.new_shortXValuesProvider__SWIG_1(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    }

    public override double GetDoubleValue(int index) {
      // After Dispose the ownership flag is false, so a disposed instance fails on the
      // NullReferenceException check below. This check fires only for a zero handle that is still
      // marked as owned.
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39773));
      if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
      double ret = NativeBindings.shortXValuesProvider_GetDoubleValue(swigCPtr, index);
      // This is checked before returning, so a value from a failed native call is never handed
      // back.
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }

    public override int FindNearestIndexBinarySearch(int startIndex, int endIndex, double valueToFind) {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39750));
      if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
      int ret = NativeBindings.shortXValuesProvider_FindNearestIndexBinarySearch(swigCPtr, startIndex, endIndex, valueToFind);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }

    public override int FindNearestIndexBinarySearchInFifoData(int rawStartIndex, int rawEndIndex, int inputSize, double valueToSearch) {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39747));
      if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
      // The raw indices and inputSize pass through unchanged, and this wrapper does no index
      // arithmetic of its own.
      int ret = NativeBindings.shortXValuesProvider_FindNearestIndexBinarySearchInFifoData(swigCPtr, rawStartIndex, rawEndIndex, inputSize, valueToSearch);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }

}
