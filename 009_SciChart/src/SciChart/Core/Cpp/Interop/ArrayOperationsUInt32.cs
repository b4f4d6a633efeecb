/*
 * Passes range queries over uint arrays (minimum, maximum, min and max together, and exact-value
 * index searches) to a native object accessed by handle. An instance made with the public
 * constructor owns that object, and Dispose or the finalizer frees it once, then zeroes the
 * handle. Every query pins its array, gives native code the address and range, and rethrows any
 * exception marked pending by the native call.
 */
namespace SciChart.Core.Cpp.Interop {
using System;
using System.Runtime.InteropServices;

internal class ArrayOperationsUInt32 : global::System.IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper alive through each native call that receives the pointer, so
  /// finalization cannot race the call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Controls whether Dispose deletes the native object; false means the pointer is borrowed.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps a pointer obtained elsewhere; it is deleted only if cMemoryOwn is true.
  /// </summary>
  internal ArrayOperationsUInt32(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ArrayOperationsUInt32 obj) {
    // Maps null to a zero handle, giving native code a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ArrayOperationsUInt32() {
    // Deletes the native object only if Dispose did not already run.
    Dispose();
  }

  public virtual void Dispose() {
    // Keeps concurrent Dispose calls and the finalizer from both deleting the object.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared ahead of the delete, so it can only happen once.
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ArrayOperationsUInt32(swigCPtr);
        }
        // The zeroed handle turns later Dispose calls into no-ops; queries after this send a zero
        // handle.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Reached even for an already released wrapper, so the finalizer does not run after Dispose.
      global::System.GC.SuppressFinalize(this);
    }
  }

  public ArrayOperationsUInt32() : this(SciChartCorePINVOKE.new_ArrayOperationsUInt32(), true) {
    // The handle is already owned when this check runs, so a throw here still leaves the finalizer
    // to free it.
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Pins the array for the duration of the call, and null or empty input becomes a null pointer;
  /// the pending check follows after unpinning, and the minimum is written to min.
  /// </summary>
  public void Min(uint[] input, int startIndex, int endIndex, ref uint min) { unsafe { fixed(uint* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsUInt32_Min__SWIG_0(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, ref min); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  /// <summary>
  /// Adds the minimum's position through minIndex, an int despite the unsigned data.
  /// </summary>
  public void Min(uint[] input, int startIndex, int endIndex, ref uint min, ref int minIndex) { unsafe { fixed(uint* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsUInt32_Min__SWIG_1(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, ref min, ref minIndex); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  public void Max(uint[] input, int startIndex, int endIndex, ref uint max) { unsafe { fixed(uint* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsUInt32_Max__SWIG_0(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, ref max); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  public void Max(uint[] input, int startIndex, int endIndex, ref uint max, ref int maxIndex) { unsafe { fixed(uint* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsUInt32_Max__SWIG_1(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, ref max, ref maxIndex); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  /// <summary>
  /// One native call writes both the smallest and largest values.
  /// </summary>
  public void MinMax(uint[] input, int startIndex, int endIndex, ref uint min, ref uint max) { unsafe { fixed(uint* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsUInt32_MinMax__SWIG_0(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, ref min, ref max); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  /// <summary>
  /// Results are written to result's native object; null is sent as a zero pointer.
  /// </summary>
  public void MinMax(uint[] input, int startIndex, int endIndex, MinMaxPointSearchResultUInt32 result) { unsafe { fixed(uint* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsUInt32_MinMax__SWIG_1(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, MinMaxPointSearchResultUInt32.getCPtr(result)); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  /// <summary>
  /// The range here is a start and count instead of start and end; the pending check runs before
  /// the array is unpinned.
  /// </summary>
  public int FindIndexExactInUnsortedData(uint[] input, int startIndex, int count, uint value) { unsafe { fixed(uint* inputPtr = input) { int ret = SciChartCorePINVOKE.ArrayOperationsUInt32_FindIndexExactInUnsortedData(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, count, value); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); return ret; } } }

  /// <summary>
  /// No sort check happens here; input is passed as received.
  /// </summary>
  public int FindIndexExactInSortedData(uint[] input, int startIndex, int endIndex, uint key) { unsafe { fixed(uint* inputPtr = input) { int ret = SciChartCorePINVOKE.ArrayOperationsUInt32_FindIndexExactInSortedData(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, key); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); return ret; } } }
}
}
