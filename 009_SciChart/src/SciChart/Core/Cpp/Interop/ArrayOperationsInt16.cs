/*
 * Forwards range queries over short arrays (minimum, maximum, both at once, and exact-value index
 * searches) to a native object reached through a handle. The public constructor creates and owns
 * that object, and Dispose or the finalizer deletes it at most once, leaving a zero handle behind.
 * Every query pins the array, passes its address with the range bounds, and then throws any
 * exception recorded as pending during the native call.
 */
namespace SciChart.Core.Cpp.Interop {
using System;
using System.Runtime.InteropServices;

internal class ArrayOperationsInt16 : global::System.IDisposable {
  /// <summary>
  /// Native object address; a HandleRef keeps this wrapper reachable until each P/Invoke call that
  /// receives it returns, so the finalizer cannot delete the object mid-call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only while this wrapper is responsible for deleting the native object; protected, so
  /// derived types can see it.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing native pointer; with cMemoryOwn false, nothing in this class ever deletes
  /// it.
  /// </summary>
  internal ArrayOperationsInt16(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ArrayOperationsInt16 obj) {
    // A null wrapper maps to a zero handle, so native code receives a null pointer instead of the
    // caller hitting a NullReferenceException.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ArrayOperationsInt16() {
    // Backstop for wrappers never disposed; it deletes the native object only if it is still
    // owned.
    Dispose();
  }

  public virtual void Dispose() {
    // Serializes explicit Dispose against the finalizer and other threads, so the delete cannot
    // run twice.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared before the delete, so any repeat call skips it.
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ArrayOperationsInt16(swigCPtr);
        }
        // With the handle zeroed, later Dispose calls do nothing, and later queries pass a zero
        // handle.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs even when the object was already released, so an explicitly disposed wrapper is not
      // finalized again.
      global::System.GC.SuppressFinalize(this);
    }
  }

  public ArrayOperationsInt16() : this(SciChartCorePINVOKE.new_ArrayOperationsInt16(), true) {
    // The owned handle is already stored here, so if this throws, the finalizer still deletes the
    // native object.
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// fixed pins input so the collector cannot move it during the call; a null or empty array yields
  /// a null pointer, which is sent as IntPtr.Zero. The pending check runs after the pin is
  /// released, and the result comes back through min.
  /// </summary>
  public void Min(short[] input, int startIndex, int endIndex, ref short min) { unsafe { fixed(short* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsInt16_Min__SWIG_0(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, ref min); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  /// <summary>
  /// Like the overload above, but also returns a position through minIndex.
  /// </summary>
  public void Min(short[] input, int startIndex, int endIndex, ref short min, ref int minIndex) { unsafe { fixed(short* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsInt16_Min__SWIG_1(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, ref min, ref minIndex); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  public void Max(short[] input, int startIndex, int endIndex, ref short max) { unsafe { fixed(short* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsInt16_Max__SWIG_0(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, ref max); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  public void Max(short[] input, int startIndex, int endIndex, ref short max, ref int maxIndex) { unsafe { fixed(short* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsInt16_Max__SWIG_1(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, ref max, ref maxIndex); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  /// <summary>
  /// Both extremes come back from a single native call.
  /// </summary>
  public void MinMax(short[] input, int startIndex, int endIndex, ref short min, ref short max) { unsafe { fixed(short* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsInt16_MinMax__SWIG_0(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, ref min, ref max); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  /// <summary>
  /// Results land in the native object behind result; a null result is sent as a zero pointer
  /// through getCPtr.
  /// </summary>
  public void MinMax(short[] input, int startIndex, int endIndex, MinMaxPointSearchResultInt16 result) { unsafe { fixed(short* inputPtr = input) SciChartCorePINVOKE.ArrayOperationsInt16_MinMax__SWIG_1(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, MinMaxPointSearchResultInt16.getCPtr(result)); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); } }

  /// <summary>
  /// The range is a start plus count, unlike the other queries, which take start and end indices;
  /// here the pending check runs inside fixed, before the return.
  /// </summary>
  public int FindIndexExactInUnsortedData(short[] input, int startIndex, int count, short value) { unsafe { fixed(short* inputPtr = input) { int ret = SciChartCorePINVOKE.ArrayOperationsInt16_FindIndexExactInUnsortedData(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, count, value); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); return ret; } } }

  /// <summary>
  /// Nothing here checks that input is sorted; the array is passed as-is.
  /// </summary>
  public int FindIndexExactInSortedData(short[] input, int startIndex, int endIndex, short key) { unsafe { fixed(short* inputPtr = input) { int ret = SciChartCorePINVOKE.ArrayOperationsInt16_FindIndexExactInSortedData(swigCPtr, (IntPtr)(inputPtr != null ? inputPtr : (void*)0), startIndex, endIndex, key); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve(); return ret; } } }
}
}
