using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {

/// <summary>
/// Managed wrapper over a native vector of floats.
/// </summary>
public class Vectorf : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal Vectorf(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Vectorf obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Vectorf() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Frees the native object once, and only when this wrapper owns it.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeMethods.delete_Vectorf(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public Vectorf() : this(NativeMethods.new_Vectorf(), true) {
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  public int Count {
    get {
      int ret = (int)NativeMethods.Vectorf_size(swigCPtr);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public void Add(float x) {
    NativeMethods.Vectorf_Add(swigCPtr, x);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  public void Clear() {
    NativeMethods.Vectorf_Clear(swigCPtr);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }
}

}
