/*
 * Wraps a native vector of unsigned ints. The public constructor creates a vector this wrapper
 * owns, and the internal one adopts a pointer. Count, Add and Clear are single native calls that
 * throw any pending native error afterwards, and Dispose or the finalizer frees an owned vector
 * once.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {

/// <summary>
/// Managed wrapper over a native vector of unsigned ints.
/// </summary>
public class Vectorui : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal Vectorui(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Vectorui obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Vectorui() {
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
        // The flag is cleared before the delete, so even if Dispose runs again the owned vector is
        // never deleted twice.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeMethods.delete_Vectorui(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public Vectorui() : this(NativeMethods.new_Vectorui(), true) {
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  public int Count {
    get {
      int ret = (int)NativeMethods.Vectorui_size(swigCPtr);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// The value crosses as a 32-bit unsigned integer, so an int of -1 cast unchecked to uint arrives
  /// as 4294967295.
  /// </summary>
  public void Add(uint x) {
    NativeMethods.Vectorui_Add(swigCPtr, x);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  public void Clear() {
    NativeMethods.Vectorui_Clear(swigCPtr);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }
}

}
