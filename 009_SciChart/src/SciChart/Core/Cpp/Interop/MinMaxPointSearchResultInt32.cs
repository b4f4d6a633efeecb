/*
 * Wraps a native min/max search result whose minimum and maximum are int, the same type as the two
 * position indices. Property reads and writes call into native code through SciChartCorePINVOKE
 * and then rethrow any error left pending in SWIGPendingException. Ownership decides whether
 * Dispose, or the finalizer that calls it, deletes the native object.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Core.Cpp.Interop {
  internal class MinMaxPointSearchResultInt32 : IDisposable {
    /// <summary>
    /// Native pointer tied to this wrapper for the length of each native call; replaced by a zero
    /// handle when disposed.
    /// </summary>
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    internal MinMaxPointSearchResultInt32(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(MinMaxPointSearchResultInt32 obj) {
      // A null wrapper becomes a zero pointer when passed to native code.
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~MinMaxPointSearchResultInt32() {
      Dispose();
    }

    public virtual void Dispose() {
      lock(this) {
        // A zero handle means the wrapper was already disposed, so a second call skips the delete.
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            // Reset before deleting so no later call deletes the native object again.
            swigCMemOwn = false;
            SciChartCorePINVOKE.delete_MinMaxPointSearchResultInt32(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        // Called on every Dispose, so an explicitly disposed wrapper is not finalized later.
        GC.SuppressFinalize(this);
      }
    }

    public int MinIndex {
      set {
        SciChartCorePINVOKE.MinMaxPointSearchResultInt32_MinIndex_set(swigCPtr, value);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        int ret = SciChartCorePINVOKE.MinMaxPointSearchResultInt32_MinIndex_get(swigCPtr);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public int MaxIndex {
      set {
        SciChartCorePINVOKE.MinMaxPointSearchResultInt32_MaxIndex_set(swigCPtr, value);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        int ret = SciChartCorePINVOKE.MinMaxPointSearchResultInt32_MaxIndex_get(swigCPtr);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public int Min {
      set {
        SciChartCorePINVOKE.MinMaxPointSearchResultInt32_Min_set(swigCPtr, value);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        int ret = SciChartCorePINVOKE.MinMaxPointSearchResultInt32_Min_get(swigCPtr);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public int Max {
      set {
        SciChartCorePINVOKE.MinMaxPointSearchResultInt32_Max_set(swigCPtr, value);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        int ret = SciChartCorePINVOKE.MinMaxPointSearchResultInt32_Max_get(swigCPtr);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Creates a native result owned by this wrapper; a pending native error is thrown after the
    /// pointer is stored.
    /// </summary>
    public MinMaxPointSearchResultInt32() : this(SciChartCorePINVOKE.new_MinMaxPointSearchResultInt32(), true) {
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }
}
