/*
 * Sends range queries over int arrays (minimum, maximum, paired min-max, and exact-value index
 * lookups) to a native object whose address is held in a handle. Creating an instance through the
 * public constructor makes the wrapper the owner, and Dispose, or the finalizer when Dispose is
 * skipped, deletes the native object no more than once. Each query pins the array for the length
 * of one native call and afterwards throws whatever exception the native side left pending.
 */
namespace SciChart.Core.Cpp.Interop {
using System;
using System.Runtime.InteropServices;

internal class ArrayOperationsInt32 : global::System.IDisposable {
  /// <summary>
  /// HandleRef ties the native address to this wrapper, so the wrapper stays alive until any
  /// P/Invoke call using it has returned.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides whether Dispose deletes the native object; false for pointers borrowed from elsewhere.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Adopts a pointer created elsewhere; ownership follows cMemoryOwn.
  /// </summary>
  internal ArrayOperationsInt32(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ArrayOperationsInt32 obj) {
    // Null maps to a zero handle, letting callers pass a missing wrapper as a null native pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ArrayOperationsInt32() {
    // Runs only if Dispose was never called, since Dispose suppresses finalization.
    Dispose();
  }

  public virtual void Dispose() {
    // Prevents the finalizer thread and an explicit Dispose from both reaching the delete.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Reset first, so the delete happens once even if Dispose is entered again.
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ArrayOperationsInt32(swigCPtr);
        }
        // A zero handle marks the wrapper as released; queries after this pass a zero handle.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Called on every path, including when the handle was already zero.
      global::System.GC.SuppressFinalize(this);
    }
  }

  public ArrayOperationsInt32() : this(SciChartCorePINVOKE.new_ArrayOperationsInt32(), true) {
    // If this throws, the owned pointer is already stored, so the finalizer will still release it.
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The array is pinned only for the native call; a null or empty array becomes a null pointer.
  /// The minimum comes back through min, and the pending check follows once the pin is released.
  /// </summary>
  public void Min(int[] input, int startIndex, int endIndex, ref int min) { unsafe { fixed(int* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsInt32_Min__SWIG_0(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, ref min); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  /// <summary>
  /// Also reports where the minimum is, through minIndex.
  /// </summary>
  public void Min(int[] input, int startIndex, int endIndex, ref int min, ref int minIndex) { unsafe { fixed(int* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsInt32_Min__SWIG_1(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, ref min, ref minIndex); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  public void Max(int[] input, int startIndex, int endIndex, ref int max) { unsafe { fixed(int* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsInt32_Max__SWIG_0(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, ref max); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  public void Max(int[] input, int startIndex, int endIndex, ref int max, ref int maxIndex) { unsafe { fixed(int* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsInt32_Max__SWIG_1(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, ref max, ref maxIndex); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  /// <summary>
  /// Fills min and max in one native call.
  /// </summary>
  public void MinMax(int[] input, int startIndex, int endIndex, ref int min, ref int max) { unsafe { fixed(int* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsInt32_MinMax__SWIG_0(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, ref min, ref max); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  /// <summary>
  /// Output goes to the native object behind result; passing null sends a zero pointer.
  /// </summary>
  public void MinMax(int[] input, int startIndex, int endIndex, MinMaxPointSearchResultInt32 result) { unsafe { fixed(int* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsInt32_MinMax__SWIG_1(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, MinMaxPointSearchResultInt32.getCPtr(result)); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  /// <summary>
  /// Takes startIndex and count rather than an end index; the return value is checked for a pending
  /// exception while input is still pinned.
  /// </summary>
  public int FindIndexExactInUnsortedData(int[] input, int startIndex, int count, int value) { unsafe { fixed(int* inputPtr = input) { int ret = SciChartCorePINVOKE.ArrayOperationsInt32_FindIndexExactInUnsortedData(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, count, value); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); return ret; } } }

  /// <summary>
  /// Ordering of input is not verified here; it reaches native code unchanged.
  /// </summary>
  public int FindIndexExactInSortedData(int[] input, int startIndex, int endIndex, int key) { unsafe { fixed(int* inputPtr = input) { int ret = SciChartCorePINVOKE.ArrayOperationsInt32_FindIndexExactInSortedData(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, key); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); return ret; } } }
}
}
