/*
 * Wraps a native vector of floats behind a HandleRef. The public constructor creates a vector that
 * this wrapper owns; the internal one adopts an existing pointer, with or without ownership.
 * Count, Add, the indexer and Clear each make one native call and then throw any error that call
 * left pending.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {

/// <summary>
/// Managed wrapper over a native vector of floats; enumerating it reads each item from native memory.
/// </summary>
public class Vectorf : IDisposable, IEnumerable<float> {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal Vectorf(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    // HandleRef ties the pointer to this wrapper, so the wrapper cannot be finalized, and the
    // vector freed, while a native call that uses it is still running.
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
        // Ownership is cleared before the delete and the handle is zeroed after it, so a second
        // Dispose finds nothing left to free.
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

  public float this[int index] {
    get {
      float ret = NativeMethods.Vectorf_getitem(swigCPtr, index);
      if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public IEnumerator<float> GetEnumerator() {
    // Count is read again before each step, so every element costs two native calls. Items added
    // or cleared during the loop move where it stops, and an empty vector yields nothing.
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  public void Clear() {
    NativeMethods.Vectorf_Clear(swigCPtr);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }
}

}
