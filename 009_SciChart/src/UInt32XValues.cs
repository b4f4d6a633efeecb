/*
 * Gives the chart a double-valued view of a native uint X-value array, plus a native nearest-index
 * search. Two pointers to one native object coexist: the upcast one held by the base, and the
 * typed swigCPtr used here. Once Dispose zeroes swigCPtr, each query throws rather than passing a
 * freed pointer on. Errors raised inside native calls are collected and rethrown right after each
 * call.
 */
using global::System;
using global::System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal partial class UInt32XValues : XValuesProvider {
    private HandleRef swigCPtr;

    internal UInt32XValues(IntPtr cPtr, bool cMemoryOwn) : base(NativeBindings.uintXValuesProvider_SWIGUpcast(cPtr), cMemoryOwn) {
        swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef GetHandle(UInt32XValues obj) {
        // A null wrapper yields a zero handle, letting callers pass a missing provider to native
        // code as a null pointer.
        return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    protected override void Dispose(bool disposing) {
        lock(this) {
            if (swigCPtr.Handle != IntPtr.Zero) {
                if (swigCMemOwn) {
                    swigCMemOwn = false;
                    NativeBindings.delete_uintXValuesProvider(swigCPtr);
                }
                // The handle is zeroed whether or not this wrapper owned the object, so later
                // calls cannot reach it through this wrapper.
                swigCPtr = new HandleRef(null, IntPtr.Zero);
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The result of CreateNative is owned by the new wrapper, and a native error during creation
    /// surfaces here.
    /// </summary>
    public UInt32XValues(uint[] xValues) : this(CreateNative(xValues), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    }

    public UInt32XValues() : this(NativeBindings.new_uintXValuesProvider__SWIG_1(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    }

    public override double GetDoubleValue(int index) {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39777));
      if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
      double ret = NativeBindings.uintXValuesProvider_GetDoubleValue(swigCPtr, index);
      // The pending exception is rethrown right after the call, so the caller sees this call's
      // failure and not a stale value.
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }

    public override int FindNearestIndexBinarySearch(int startIndex, int endIndex, double valueToFind) {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39786));
      if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
      // startIndex and endIndex are not range-checked here; they reach native code exactly as
      // given.
      int ret = NativeBindings.uintXValuesProvider_FindNearestIndexBinarySearch(swigCPtr, startIndex, endIndex, valueToFind);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }

    public override int FindNearestIndexBinarySearchInFifoData(int rawStartIndex, int rawEndIndex, int inputSize, double valueToSearch) {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39767));
      if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
      int ret = NativeBindings.uintXValuesProvider_FindNearestIndexBinarySearchInFifoData(swigCPtr, rawStartIndex, rawEndIndex, inputSize, valueToSearch);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }

}
