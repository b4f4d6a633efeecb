/*
 * Wraps a native min/max search result whose minimum and maximum are unsigned 64-bit values, with
 * int positions for each. Every property access calls into native code through SciChartCorePINVOKE
 * and then rethrows any error pending in SWIGPendingException. Disposal deletes the native object
 * at most once, and only when this wrapper owns it; the finalizer calls the same Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Core.Cpp.Interop {
  internal class MinMaxPointSearchResultUInt64 : IDisposable {
    /// <summary>
    /// Native pointer paired with this wrapper so the wrapper cannot be collected mid-call; zeroed
    /// on Dispose.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// True when this wrapper is responsible for deleting the native object.
    /// </summary>
    protected bool swigCMemOwn;

    internal MinMaxPointSearchResultUInt64(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(MinMaxPointSearchResultUInt64 obj) {
      // Passes a null wrapper to native code as a zero pointer.
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~MinMaxPointSearchResultUInt64() {
      Dispose();
    }

    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            // Cleared before deleting so a repeated Dispose or finalizer run skips the delete.
            swigCMemOwn = false;
            SciChartCorePINVOKE.delete_MinMaxPointSearchResultUInt64(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        // Runs on every Dispose, so the finalizer does not run again after an explicit Dispose.
        GC.SuppressFinalize(this);
      }
    }

    public int MinIndex {
      set {
        SciChartCorePINVOKE.MinMaxPointSearchResultUInt64_MinIndex_set(swigCPtr, value);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        int ret = SciChartCorePINVOKE.MinMaxPointSearchResultUInt64_MinIndex_get(swigCPtr);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public int MaxIndex {
      set {
        SciChartCorePINVOKE.MinMaxPointSearchResultUInt64_MaxIndex_set(swigCPtr, value);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        int ret = SciChartCorePINVOKE.MinMaxPointSearchResultUInt64_MaxIndex_get(swigCPtr);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public ulong Min {
      set {
        SciChartCorePINVOKE.MinMaxPointSearchResultUInt64_Min_set(swigCPtr, value);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        ulong ret = SciChartCorePINVOKE.MinMaxPointSearchResultUInt64_Min_get(swigCPtr);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public ulong Max {
      set {
        SciChartCorePINVOKE.MinMaxPointSearchResultUInt64_Max_set(swigCPtr, value);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        ulong ret = SciChartCorePINVOKE.MinMaxPointSearchResultUInt64_Max_get(swigCPtr);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Allocates a new native result and takes ownership of it.
    /// </summary>
    public MinMaxPointSearchResultUInt64() : this(SciChartCorePINVOKE.new_MinMaxPointSearchResultUInt64(), true) {
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }
}
