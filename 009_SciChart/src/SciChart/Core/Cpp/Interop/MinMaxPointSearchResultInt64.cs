/*
 * Wraps a native min/max search result whose minimum and maximum are 64-bit signed values, while
 * the positions where they occur stay int. Each property forwards to native code through
 * SciChartCorePINVOKE and afterwards rethrows any error pending in SWIGPendingException. The
 * wrapper deletes the native object on Dispose or finalization only when it owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Core.Cpp.Interop {
  internal class MinMaxPointSearchResultInt64 : IDisposable {
    private HandleRef swigCPtr;
    /// <summary>
    /// Ownership flag: the public constructor sets it, while the internal constructor can wrap a
    /// pointer this object must not delete.
    /// </summary>
    protected bool swigCMemOwn;

    internal MinMaxPointSearchResultInt64(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(MinMaxPointSearchResultInt64 obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~MinMaxPointSearchResultInt64() {
      Dispose();
    }

    public virtual void Dispose() {
      // Locks the wrapper so concurrent Dispose calls cannot both reach the native delete.
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            // Cleared first so a repeated Dispose or the finalizer never deletes the same pointer
            // twice.
            swigCMemOwn = false;
            SciChartCorePINVOKE.delete_MinMaxPointSearchResultInt64(swigCPtr);
          }
          // Later property calls pass this zero handle to native code.
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// Positions are int even though the values are 64-bit.
    /// </summary>
    public int MinIndex {
      set {
        SciChartCorePINVOKE.MinMaxPointSearchResultInt64_MinIndex_set(swigCPtr, value);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        int ret = SciChartCorePINVOKE.MinMaxPointSearchResultInt64_MinIndex_get(swigCPtr);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public int MaxIndex {
      set {
        SciChartCorePINVOKE.MinMaxPointSearchResultInt64_MaxIndex_set(swigCPtr, value);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        int ret = SciChartCorePINVOKE.MinMaxPointSearchResultInt64_MaxIndex_get(swigCPtr);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public long Min {
      set {
        SciChartCorePINVOKE.MinMaxPointSearchResultInt64_Min_set(swigCPtr, value);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        long ret = SciChartCorePINVOKE.MinMaxPointSearchResultInt64_Min_get(swigCPtr);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public long Max {
      set {
        SciChartCorePINVOKE.MinMaxPointSearchResultInt64_Max_set(swigCPtr, value);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        long ret = SciChartCorePINVOKE.MinMaxPointSearchResultInt64_Max_get(swigCPtr);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Allocates a native result that this wrapper owns and must release.
    /// </summary>
    public MinMaxPointSearchResultInt64() : this(SciChartCorePINVOKE.new_MinMaxPointSearchResultInt64(), true) {
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }

  }
}
