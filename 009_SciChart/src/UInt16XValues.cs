/*
 * Adapts a native ushort X-value provider to XValuesProvider, so values come back as doubles and
 * searches run in native code. Both public constructors give the wrapper ownership, which makes
 * Dispose responsible for deleting the native object exactly once, under a lock. The query methods
 * share one shape: reject a zero handle, call native code, rethrow any pending native exception,
 * then return.
 */
using global::System;
using global::System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal partial class UInt16XValues : XValuesProvider {
    private HandleRef swigCPtr;

    internal UInt16XValues(IntPtr cPtr, bool cMemoryOwn) : base(NativeBindings.ushortXValuesProvider_SWIGUpcast(cPtr), cMemoryOwn) {
        swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef GetHandle(UInt16XValues obj) {
        return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    protected override void Dispose(bool disposing) {
        // The lock stops two threads calling Dispose from both passing the nonzero check and
        // deleting the native object twice.
        lock(this) {
            if (swigCPtr.Handle != IntPtr.Zero) {
                if (swigCMemOwn) {
                    swigCMemOwn = false;
                    NativeBindings.delete_ushortXValuesProvider(swigCPtr);
                }
                swigCPtr = new HandleRef(null, IntPtr.Zero);
            }
            base.Dispose(disposing);
        }
    }

    public UInt16XValues(ushort[] xValues) : this(CreateNative(xValues), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    }

    /// <summary>
    /// Creates a native provider without an input array and takes ownership of it.
    /// </summary>
    public UInt16XValues() : this(NativeBindings.new_ushortXValuesProvider__SWIG_1(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    }

    public override double GetDoubleValue(int index) {
      // After Dispose the ownership flag is false, so a disposed instance fails on the
      // NullReferenceException check below. This check fires only for a zero handle that is still
      // marked as owned.
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39753));
      if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
      double ret = NativeBindings.ushortXValuesProvider_GetDoubleValue(swigCPtr, index);
      // This is checked before returning, so a value from a failed native call is never handed
      // back.
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }

    public override int FindNearestIndexBinarySearch(int startIndex, int endIndex, double valueToFind) {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39730));
      if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
      int ret = NativeBindings.ushortXValuesProvider_FindNearestIndexBinarySearch(swigCPtr, startIndex, endIndex, valueToFind);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }

    public override int FindNearestIndexBinarySearchInFifoData(int rawStartIndex, int rawEndIndex, int inputSize, double valueToSearch) {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39743));
      if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
      // The raw indices and inputSize go to native code unchanged.
      int ret = NativeBindings.ushortXValuesProvider_FindNearestIndexBinarySearchInFifoData(swigCPtr, rawStartIndex, rawEndIndex, inputSize, valueToSearch);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }

}
