/*
 * Wraps a native min/max search result holding a double minimum and maximum plus the int positions
 * where each was found. Each property get or set goes through SciChartCorePINVOKE to the native
 * object, then rethrows any error the native side queued in SWIGPendingException. The native
 * memory is released by Dispose or the finalizer, and only if this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Core.Cpp.Interop {
  internal class MinMaxPointSearchResultDouble : IDisposable {
    /// <summary>
    /// Pairs the native pointer with this wrapper so the wrapper stays reachable while a native
    /// call using it runs; set to a zero handle once disposed.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// True only when this wrapper must delete the native object; the public constructor passes
    /// true, the internal one takes the caller's choice.
    /// </summary>
    protected bool swigCMemOwn;

    internal MinMaxPointSearchResultDouble(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(MinMaxPointSearchResultDouble obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~MinMaxPointSearchResultDouble() {
      Dispose();
    }

    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            // Cleared before the delete so a later Dispose or finalizer run cannot free the same
            // native object twice.
            swigCMemOwn = false;
            SciChartCorePINVOKE.delete_MinMaxPointSearchResultDouble(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    public int MinIndex {
      set {
        SciChartCorePINVOKE.MinMaxPointSearchResultDouble_MinIndex_set(swigCPtr, value);
        // Every native call is followed by this check, so an error raised during the call surfaces
        // here as a managed exception.
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        int ret = SciChartCorePINVOKE.MinMaxPointSearchResultDouble_MinIndex_get(swigCPtr);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public int MaxIndex {
      set {
        SciChartCorePINVOKE.MinMaxPointSearchResultDouble_MaxIndex_set(swigCPtr, value);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        int ret = SciChartCorePINVOKE.MinMaxPointSearchResultDouble_MaxIndex_get(swigCPtr);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public double Min {
      set {
        SciChartCorePINVOKE.MinMaxPointSearchResultDouble_Min_set(swigCPtr, value);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        double ret = SciChartCorePINVOKE.MinMaxPointSearchResultDouble_Min_get(swigCPtr);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public double Max {
      set {
        SciChartCorePINVOKE.MinMaxPointSearchResultDouble_Max_set(swigCPtr, value);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        double ret = SciChartCorePINVOKE.MinMaxPointSearchResultDouble_Max_get(swigCPtr);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Allocates a new native result and owns it, so Dispose or the finalizer deletes it.
    /// </summary>
    public MinMaxPointSearchResultDouble() : this(SciChartCorePINVOKE.new_MinMaxPointSearchResultDouble(), true) {
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }

  }
}
