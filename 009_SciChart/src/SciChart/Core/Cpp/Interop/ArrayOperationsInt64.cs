/*
 * Delegates min, max, combined min-max and exact index searches over ranges of long arrays to a
 * native object held by handle. The wrapper owns and later deletes the native object when built
 * through its public constructor; Dispose and the finalizer share a lock and a zeroed handle, so
 * the delete happens once. Each query pins the array, hands its address and bounds to native code,
 * and converts a pending native exception into a managed throw.
 */
namespace SciChart.Core.Cpp.Interop {
using System;
using System.Runtime.InteropServices;

internal class ArrayOperationsInt64 : global::System.IDisposable {
  /// <summary>
  /// Holds the native address together with this wrapper, so the wrapper cannot be collected while
  /// a native call is using it.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Set when the native object must be deleted by this wrapper; Dispose clears it before deleting.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps a pointer without creating anything; whether it is freed later depends on cMemoryOwn.
  /// </summary>
  internal ArrayOperationsInt64(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ArrayOperationsInt64 obj) {
    // Returns a zero handle for null, so native functions see a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ArrayOperationsInt64() {
    // Releases the native object for instances that were never disposed.
    Dispose();
  }

  public virtual void Dispose() {
    // Locking guards the check-then-delete sequence against a concurrent Dispose or finalizer.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared before the delete, so a second call cannot repeat it.
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ArrayOperationsInt64(swigCPtr);
        }
        // A zero handle makes any further Dispose a no-op.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Stops the finalizer from running again after an explicit Dispose.
      global::System.GC.SuppressFinalize(this);
    }
  }

  public ArrayOperationsInt64() : this(SciChartCorePINVOKE.new_ArrayOperationsInt64(), true) {
    // Thrown after the owned handle is stored, so a failed constructor still gets finalized and
    // freed.
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// fixed pins input during the call, and null or empty arrays pass a null pointer; the
  /// pending-exception check comes after unpinning.
  /// </summary>
  public void Min(long[] input, int startIndex, int endIndex, ref long min) { unsafe { fixed(long* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsInt64_Min__SWIG_0(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, ref min); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  /// <summary>
  /// The index comes back as an int even for long data, so positions are limited to the int range.
  /// </summary>
  public void Min(long[] input, int startIndex, int endIndex, ref long min, ref int minIndex) { unsafe { fixed(long* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsInt64_Min__SWIG_1(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, ref min, ref minIndex); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  public void Max(long[] input, int startIndex, int endIndex, ref long max) { unsafe { fixed(long* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsInt64_Max__SWIG_0(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, ref max); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  public void Max(long[] input, int startIndex, int endIndex, ref long max, ref int maxIndex) { unsafe { fixed(long* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsInt64_Max__SWIG_1(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, ref max, ref maxIndex); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  /// <summary>
  /// Returns both bounds of the range from one native call.
  /// </summary>
  public void MinMax(long[] input, int startIndex, int endIndex, ref long min, ref long max) { unsafe { fixed(long* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsInt64_MinMax__SWIG_0(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, ref min, ref max); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  /// <summary>
  /// Passes result's native pointer; a null result is sent as zero.
  /// </summary>
  public void MinMax(long[] input, int startIndex, int endIndex, MinMaxPointSearchResultInt64 result) { unsafe { fixed(long* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsInt64_MinMax__SWIG_1(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, MinMaxPointSearchResultInt64.getCPtr(result)); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  /// <summary>
  /// Unlike the other queries, the range here is given as a start and count; the result is checked
  /// before the array is unpinned.
  /// </summary>
  public int FindIndexExactInUnsortedData(long[] input, int startIndex, int count, long value) { unsafe { fixed(long* inputPtr = input) { int ret = SciChartCorePINVOKE.ArrayOperationsInt64_FindIndexExactInUnsortedData(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, count, value); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); return ret; } } }

  /// <summary>
  /// input is not checked for sort order before it is passed.
  /// </summary>
  public int FindIndexExactInSortedData(long[] input, int startIndex, int endIndex, long key) { unsafe { fixed(long* inputPtr = input) { int ret = SciChartCorePINVOKE.ArrayOperationsInt64_FindIndexExactInSortedData(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, key); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); return ret; } } }
}
}
