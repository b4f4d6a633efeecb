/*
 * Mirrors the double version for float arrays: a native helper object computes minimum, maximum
 * and exact-match index searches over a range of a float array. Each method pins the array for the
 * length of one native call, passes its address with the range bounds, and throws any exception
 * the native side flagged before returning. Ownership of the native object lives in one flag, so
 * only wrappers built by the public constructor delete it on Dispose or finalization.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Core.Cpp.Interop {

class ArrayOperationsSingle : IDisposable {
  /// <summary>
  /// Zero after Dispose; methods called afterwards still pass this zero handle on.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Protected, so a subclass can see ownership; it is false for wrappers built over a pointer
  /// owned elsewhere.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing native pointer; pass false when something else deletes that object, so that
  /// Dispose only forgets the pointer.
  /// </summary>
  internal ArrayOperationsSingle(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ArrayOperationsSingle obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs Dispose from the finalizer when user code never called it; Dispose then suppresses
  /// further finalization.
  /// </summary>
  ~ArrayOperationsSingle() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Ownership is cleared first, so even if this call throws, a later Dispose skips the
          // delete and only clears the pointer.
          SciChartCorePINVOKE.delete_ArrayOperationsSingle(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ArrayOperationsSingle() : this(SciChartCorePINVOKE.new_ArrayOperationsSingle(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// min is a ref argument, so the caller's variable is the storage native code writes into, and
  /// its prior value is passed in as well.
  /// </summary>
  public void Min(float[] input, int startIndex, int endIndex, ref float min) {
    unsafe {
      fixed (float* swig_ptrTo_input = input) {
        SciChartCorePINVOKE.ArrayOperationsSingle_Min__SWIG_0(swigCPtr, (IntPtr)swig_ptrTo_input, startIndex, endIndex, ref min);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        
      }
    }
  }

  public void Min(float[] input, int startIndex, int endIndex, ref float min, ref int minIndex) {
    unsafe {
      fixed (float* swig_ptrTo_input = input) {
        SciChartCorePINVOKE.ArrayOperationsSingle_Min__SWIG_1(swigCPtr, (IntPtr)swig_ptrTo_input, startIndex, endIndex, ref min, ref minIndex);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        
      }
    }
  }

  public void Max(float[] input, int startIndex, int endIndex, ref float max) {
    unsafe {
      fixed (float* swig_ptrTo_input = input) {
        SciChartCorePINVOKE.ArrayOperationsSingle_Max__SWIG_0(swigCPtr, (IntPtr)swig_ptrTo_input, startIndex, endIndex, ref max);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        
      }
    }
  }

  public void Max(float[] input, int startIndex, int endIndex, ref float max, ref int maxIndex) {
    unsafe {
      fixed (float* swig_ptrTo_input = input) {
        SciChartCorePINVOKE.ArrayOperationsSingle_Max__SWIG_1(swigCPtr, (IntPtr)swig_ptrTo_input, startIndex, endIndex, ref max, ref maxIndex);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        
      }
    }
  }

  public void MinMax(float[] input, int startIndex, int endIndex, ref float min, ref float max) {
    unsafe {
      fixed (float* swig_ptrTo_input = input) {
        SciChartCorePINVOKE.ArrayOperationsSingle_MinMax__SWIG_0(swigCPtr, (IntPtr)swig_ptrTo_input, startIndex, endIndex, ref min, ref max);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        
      }
    }
  }

  /// <summary>
  /// The result is reached through its native handle, and a null result becomes a zero handle
  /// through getCPtr.
  /// </summary>
  public void MinMax(float[] input, int startIndex, int endIndex, MinMaxPointSearchResultSingle result) {
    unsafe {
      fixed (float* swig_ptrTo_input = input) {
        SciChartCorePINVOKE.ArrayOperationsSingle_MinMax__SWIG_1(swigCPtr, (IntPtr)swig_ptrTo_input, startIndex, endIndex, MinMaxPointSearchResultSingle.getCPtr(result));
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        
      }
    }
  }

  public int FindIndexExactInUnsortedData(float[] input, int startIndex, int count, float value) {
    unsafe {
      fixed (float* swig_ptrTo_input = input) {
        {
          int ret = SciChartCorePINVOKE.ArrayOperationsSingle_FindIndexExactInUnsortedData(swigCPtr, (IntPtr)swig_ptrTo_input, startIndex, count, value);
          if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
          
          return ret;
        }
        
      }
    }
  }

  /// <summary>
  /// key is passed as float, so a double key must be narrowed by the caller first, which can change
  /// it: 0.1 becomes 0.100000001490116.
  /// </summary>
  public int FindIndexExactInSortedData(float[] input, int startIndex, int endIndex, float key) {
    unsafe {
      fixed (float* swig_ptrTo_input = input) {
        {
          int ret = SciChartCorePINVOKE.ArrayOperationsSingle_FindIndexExactInSortedData(swigCPtr, (IntPtr)swig_ptrTo_input, startIndex, endIndex, key);
          if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
          
          return ret;
        }
        
      }
    }
  }

}

}
