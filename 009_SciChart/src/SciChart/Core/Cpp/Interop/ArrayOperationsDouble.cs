/*
 * Wraps a native helper object that runs minimum, maximum and exact-index searches over a range of
 * a double array. Each method pins the managed array, passes its address and the range bounds to a
 * native entry point, and then throws any exception the native side left pending. The wrapper
 * holds one native pointer plus an ownership flag. The public constructor allocates the native
 * object and owns it, and Dispose or the finalizer releases it. Results come back through ref
 * arguments, a return value, or a MinMaxPointSearchResultDouble passed by its native handle.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Core.Cpp.Interop {

class ArrayOperationsDouble : IDisposable {
  /// <summary>
  /// Native address wrapped with this object as owner, so the wrapper stays reachable while a call
  /// using it is in progress; it is set to zero once disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native object; it is cleared before the delete, so
  /// a repeated Dispose cannot delete twice.
  /// </summary>
  protected bool swigCMemOwn;

  internal ArrayOperationsDouble(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Gives interop code the handle of obj, or a zero handle when obj is null, so a null wrapper
  /// reaches native code as a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(ArrayOperationsDouble obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ArrayOperationsDouble() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock serialises Dispose calls on this instance, and the zero check makes any later call
    // do nothing but suppress finalization.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ArrayOperationsDouble(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ArrayOperationsDouble() : this(SciChartCorePINVOKE.new_ArrayOperationsDouble(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  public void Min(double[] input, int startIndex, int endIndex, ref double min) {
    unsafe {
      // fixed pins input so the collector cannot move it while native code reads through the
      // pointer. A null or empty array yields a null pointer, and the pointer must not be used
      // after the block ends.
      fixed (double* swig_ptrTo_input = input) {
        SciChartCorePINVOKE.ArrayOperationsDouble_Min__SWIG_0(swigCPtr, (IntPtr)swig_ptrTo_input, startIndex, endIndex, ref min);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        
      }
    }
  }

  public void Min(double[] input, int startIndex, int endIndex, ref double min, ref int minIndex) {
    unsafe {
      fixed (double* swig_ptrTo_input = input) {
        SciChartCorePINVOKE.ArrayOperationsDouble_Min__SWIG_1(swigCPtr, (IntPtr)swig_ptrTo_input, startIndex, endIndex, ref min, ref minIndex);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        
      }
    }
  }

  public void Max(double[] input, int startIndex, int endIndex, ref double max) {
    unsafe {
      fixed (double* swig_ptrTo_input = input) {
        SciChartCorePINVOKE.ArrayOperationsDouble_Max__SWIG_0(swigCPtr, (IntPtr)swig_ptrTo_input, startIndex, endIndex, ref max);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        
      }
    }
  }

  public void Max(double[] input, int startIndex, int endIndex, ref double max, ref int maxIndex) {
    unsafe {
      fixed (double* swig_ptrTo_input = input) {
        SciChartCorePINVOKE.ArrayOperationsDouble_Max__SWIG_1(swigCPtr, (IntPtr)swig_ptrTo_input, startIndex, endIndex, ref max, ref maxIndex);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        
      }
    }
  }

  public void MinMax(double[] input, int startIndex, int endIndex, ref double min, ref double max) {
    unsafe {
      fixed (double* swig_ptrTo_input = input) {
        SciChartCorePINVOKE.ArrayOperationsDouble_MinMax__SWIG_0(swigCPtr, (IntPtr)swig_ptrTo_input, startIndex, endIndex, ref min, ref max);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        
      }
    }
  }

  public void MinMax(double[] input, int startIndex, int endIndex, MinMaxPointSearchResultDouble result) {
    unsafe {
      fixed (double* swig_ptrTo_input = input) {
        SciChartCorePINVOKE.ArrayOperationsDouble_MinMax__SWIG_1(swigCPtr, (IntPtr)swig_ptrTo_input, startIndex, endIndex, MinMaxPointSearchResultDouble.getCPtr(result));
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        
      }
    }
  }

  /// <summary>
  /// Takes a count rather than an end index, unlike the sorted search below, and passes the native
  /// return value back unchanged.
  /// </summary>
  public int FindIndexExactInUnsortedData(double[] input, int startIndex, int count, double value) {
    unsafe {
      fixed (double* swig_ptrTo_input = input) {
        {
          int ret = SciChartCorePINVOKE.ArrayOperationsDouble_FindIndexExactInUnsortedData(swigCPtr, (IntPtr)swig_ptrTo_input, startIndex, count, value);
          if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
          
          return ret;
        }
        
      }
    }
  }

  public int FindIndexExactInSortedData(double[] input, int startIndex, int endIndex, double key) {
    unsafe {
      fixed (double* swig_ptrTo_input = input) {
        {
          int ret = SciChartCorePINVOKE.ArrayOperationsDouble_FindIndexExactInSortedData(swigCPtr, (IntPtr)swig_ptrTo_input, startIndex, endIndex, key);
          if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
          
          return ret;
        }
        
      }
    }
  }

}

}
