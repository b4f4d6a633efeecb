/*
 * Wraps a native min/max search result storing a float minimum and maximum and the int positions
 * of each. Getters and setters call the matching SciChartCorePINVOKE functions and then rethrow
 * any error the native side queued in SWIGPendingException. Native memory is freed once, by
 * Dispose or by the finalizer, and only if the wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Core.Cpp.Interop {
  internal class MinMaxPointSearchResultSingle : IDisposable {
    /// <summary>
    /// Keeps this wrapper alive during each native call that uses the pointer; becomes a zero
    /// handle after Dispose.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// Decides whether Dispose deletes the native object; false for pointers wrapped without
    /// ownership through the internal constructor.
    /// </summary>
    protected bool swigCMemOwn;

    internal MinMaxPointSearchResultSingle(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(MinMaxPointSearchResultSingle obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~MinMaxPointSearchResultSingle() {
      // Releases the native object if the wrapper was never disposed explicitly.
      Dispose();
    }

    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            // Cleared before the delete, so a second Dispose or the finalizer cannot delete the
            // object again.
            swigCMemOwn = false;
            SciChartCorePINVOKE.delete_MinMaxPointSearchResultSingle(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    public int MinIndex {
      set {
        SciChartCorePINVOKE.MinMaxPointSearchResultSingle_MinIndex_set(swigCPtr, value);
        // Rethrows any error the native setter queued as a managed exception.
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        int ret = SciChartCorePINVOKE.MinMaxPointSearchResultSingle_MinIndex_get(swigCPtr);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public int MaxIndex {
      set {
        SciChartCorePINVOKE.MinMaxPointSearchResultSingle_MaxIndex_set(swigCPtr, value);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        int ret = SciChartCorePINVOKE.MinMaxPointSearchResultSingle_MaxIndex_get(swigCPtr);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public float Min {
      set {
        SciChartCorePINVOKE.MinMaxPointSearchResultSingle_Min_set(swigCPtr, value);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        float ret = SciChartCorePINVOKE.MinMaxPointSearchResultSingle_Min_get(swigCPtr);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public float Max {
      set {
        SciChartCorePINVOKE.MinMaxPointSearchResultSingle_Max_set(swigCPtr, value);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        float ret = SciChartCorePINVOKE.MinMaxPointSearchResultSingle_Max_get(swigCPtr);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Allocates a native result owned by this wrapper and checks for a native error right after.
    /// </summary>
    public MinMaxPointSearchResultSingle() : this(SciChartCorePINVOKE.new_MinMaxPointSearchResultSingle(), true) {
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }

  }
}
