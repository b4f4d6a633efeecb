/*
 * Routes min, max, joint min-max and exact-value index queries over ulong array ranges to a native
 * object held through a handle. The public constructor creates the native object and makes this
 * wrapper its owner; Dispose, guarded by a lock, deletes it once and zeroes the handle, with the
 * finalizer as fallback. Each query pins the array only for its native call and then throws any
 * exception the native side flagged as pending.
 */
namespace SciChart.Core.Cpp.Interop {
using System;
using System.Runtime.InteropServices;

internal class ArrayOperationsUInt64 : global::System.IDisposable {
  /// <summary>
  /// Native pointer paired with this wrapper, so the wrapper stays reachable while any P/Invoke
  /// call is using it.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Whether this wrapper must delete the native object; cleared in Dispose before the delete.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing native pointer; it is freed here only if cMemoryOwn is true.
  /// </summary>
  internal ArrayOperationsUInt64(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ArrayOperationsUInt64 obj) {
    // A null argument yields a zero handle, so native code receives a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ArrayOperationsUInt64() {
    // Cleans up wrappers whose Dispose was never called.
    Dispose();
  }

  public virtual void Dispose() {
    // Makes the check-and-delete step atomic with respect to other Dispose calls and the
    // finalizer.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared before deleting, so the delete cannot run a second time.
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ArrayOperationsUInt64(swigCPtr);
        }
        // With the handle at zero, a repeat Dispose finds nothing to release.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Called on every path, so explicit disposal always cancels finalization.
      global::System.GC.SuppressFinalize(this);
    }
  }

  public ArrayOperationsUInt64() : this(SciChartCorePINVOKE.new_ArrayOperationsUInt64(), true) {
    // Ownership is already recorded, so if this throws, the finalizer still deletes the native
    // object.
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// fixed keeps input from moving during the call, and null or zero-length arrays are sent as a
  /// null pointer; the result arrives in min, and the pending check follows after unpinning.
  /// </summary>
  public void Min(ulong[] input, int startIndex, int endIndex, ref ulong min) { unsafe { fixed(ulong* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsUInt64_Min__SWIG_0(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, ref min); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  /// <summary>
  /// minIndex is an int, so positions in ulong data are still limited to the int range.
  /// </summary>
  public void Min(ulong[] input, int startIndex, int endIndex, ref ulong min, ref int minIndex) { unsafe { fixed(ulong* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsUInt64_Min__SWIG_1(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, ref min, ref minIndex); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  public void Max(ulong[] input, int startIndex, int endIndex, ref ulong max) { unsafe { fixed(ulong* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsUInt64_Max__SWIG_0(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, ref max); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  public void Max(ulong[] input, int startIndex, int endIndex, ref ulong max, ref int maxIndex) { unsafe { fixed(ulong* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsUInt64_Max__SWIG_1(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, ref max, ref maxIndex); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  /// <summary>
  /// Writes the smallest and largest values from a single native call.
  /// </summary>
  public void MinMax(ulong[] input, int startIndex, int endIndex, ref ulong min, ref ulong max) { unsafe { fixed(ulong* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsUInt64_MinMax__SWIG_0(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, ref min, ref max); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  /// <summary>
  /// Results go to result's native object through its pointer; null is sent as zero.
  /// </summary>
  public void MinMax(ulong[] input, int startIndex, int endIndex, MinMaxPointSearchResultUInt64 result) { unsafe { fixed(ulong* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsUInt64_MinMax__SWIG_1(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, MinMaxPointSearchResultUInt64.getCPtr(result)); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  /// <summary>
  /// Takes a start and count rather than an end index; ret is checked for a pending exception
  /// before unpinning.
  /// </summary>
  public int FindIndexExactInUnsortedData(ulong[] input, int startIndex, int count, ulong value) { unsafe { fixed(ulong* inputPtr = input) { int ret = SciChartCorePINVOKE.ArrayOperationsUInt64_FindIndexExactInUnsortedData(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, count, value); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); return ret; } } }

  /// <summary>
  /// The array's order is not checked here; it is passed straight through.
  /// </summary>
  public int FindIndexExactInSortedData(ulong[] input, int startIndex, int endIndex, ulong key) { unsafe { fixed(ulong* inputPtr = input) { int ret = SciChartCorePINVOKE.ArrayOperationsUInt64_FindIndexExactInSortedData(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, key); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); return ret; } } }
}
}
