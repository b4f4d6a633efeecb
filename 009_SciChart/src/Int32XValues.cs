/*
 * Exposes a native array of int X values to the chart as doubles and forwards nearest-index
 * searches to native code. Construction either wraps an existing pointer with ownership chosen by
 * the caller, or creates a native object that the wrapper owns. Dispose frees that object once and
 * zeroes the handle. Each query checks the handle first, then turns any native-side error into a
 * managed exception afterward.
 */
using global::System;
using global::System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal partial class Int32XValues : XValuesProvider {
    private HandleRef swigCPtr;

    /// <summary>
    /// The base stores the pointer converted by the upcast helper, not cPtr itself. cMemoryOwn
    /// decides whether Dispose may delete the native object.
    /// </summary>
    internal Int32XValues(IntPtr cPtr, bool cMemoryOwn) : base(NativeBindings.intXValuesProvider_SWIGUpcast(cPtr), cMemoryOwn) {
        swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef GetHandle(Int32XValues obj) {
        // A null wrapper maps to a zero handle, so native code is given a null pointer instead of
        // the managed call failing.
        return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    protected override void Dispose(bool disposing) {
        lock(this) {
            if (swigCPtr.Handle != IntPtr.Zero) {
                if (swigCMemOwn) {
                    // The flag is cleared before deletion. A later Dispose, or a wrapper that
                    // never owned the object, therefore skips the delete and only zeroes the
                    // handle.
                    swigCMemOwn = false;
                    NativeBindings.delete_intXValuesProvider(swigCPtr);
                }
                swigCPtr = new HandleRef(null, IntPtr.Zero);
            }
            base.Dispose(disposing);
        }
    }

    public Int32XValues(int[] xValues) : this(CreateNative(xValues), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    }

    public Int32XValues() : this(NativeBindings.new_intXValuesProvider__SWIG_1(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    }

    public override double GetDoubleValue(int index) {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39797));
      if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
      double ret = NativeBindings.intXValuesProvider_GetDoubleValue(swigCPtr, index);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }

    public override int FindNearestIndexBinarySearch(int startIndex, int endIndex, double valueToFind) {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39806));
      if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
      // startIndex and endIndex are not range-checked here; they reach native code exactly as
      // given.
      int ret = NativeBindings.intXValuesProvider_FindNearestIndexBinarySearch(swigCPtr, startIndex, endIndex, valueToFind);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }

    public override int FindNearestIndexBinarySearchInFifoData(int rawStartIndex, int rawEndIndex, int inputSize, double valueToSearch) {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39803));
      if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
      int ret = NativeBindings.intXValuesProvider_FindNearestIndexBinarySearchInFifoData(swigCPtr, rawStartIndex, rawEndIndex, inputSize, valueToSearch);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }

}
